public enum SceneName
{
    Gameplay
}
