using UnityEngine;

// Этот класс на входе в состояние выбирает случайное значение в заданном диапазоне и присваивает его указанной переменной аниматора типа Integer.
public class RandomOnEnterState : StateMachineBehaviour
{
    /// <summary>
    /// Name of the animator Integer parameter that receives the random value.
    /// </summary>
    [SerializeField] private string _integer; // имя переменной Integer аниматора
    [SerializeField] private int _min, _max; // генерируем числа в этом диапазоне
    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        // The integer overload of Random.Range excludes _max, so values run from _min to _max - 1.
        // If _min equals _max, it always returns _min.
        animator.SetInteger(_integer, Random.Range(_min, _max));
    }
}
