namespace Gameplay
{
    public interface IHeroState
    {
        void UpdateState();
    }
}
