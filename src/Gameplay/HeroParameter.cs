namespace Gameplay
{
    /// <summary>
    /// A hero's base stats: distances in pixels, times in seconds.
    /// </summary>
    [System.Serializable]
    public class HeroParameter
    {
        public float attack_view;
        public float attack_range_min;
        public float attack_range_max;
        public float attack_cooldown;
        public float move_speed;
    }
}
