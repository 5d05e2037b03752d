/*
 * Zenject signal whose subscribers receive the Item as argument.
 */
using Things.Models;
using Zenject;

namespace Survival.Signals
{
    public class Consume : Signal<Consume, Item>{}
}
