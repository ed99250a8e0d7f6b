namespace Gameplay
{
    public interface IEnemyState
    {
        void ToAlertState();
        void ToAttackState();
        void ToDieState();
        void ToRunState();
        void UpdateState();
    }
}
