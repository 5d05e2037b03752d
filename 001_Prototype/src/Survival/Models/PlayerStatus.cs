/*
 * Holds the player's three tracked stats, picked by Uid from the given list. Single throws unless
 * the list has exactly one entry each for Health, Hunger and Thirst.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Survival.Models
{
    [Serializable]
    public class PlayerStatus
    {
        public readonly Status Health;
        public readonly Status Hunger;
        public readonly Status Thirst;

        public PlayerStatus(List<Status> statuses)
        {
            Health = statuses.Single(x => x.Uid == "Health");
            Hunger = statuses.Single(x => x.Uid == "Hunger");
            Thirst = statuses.Single(x => x.Uid == "Thirst");
        }

        /// <summary>
        /// Any index below 1 gives Health, 1 gives Hunger, and anything above 1 gives Thirst. For
        /// example, -2 gives Health and 7 gives Thirst.
        /// </summary>
        public Status this[int index] { get { return index < 1 ? Health : index == 1 ? Hunger : Thirst; } }
    }
}
