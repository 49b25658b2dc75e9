namespace ElleVan.Model
{
    /// <summary>
    /// The two Data IF lanes of the delay calibration (lane 0 is A).
    /// </summary>
    internal static class ModelDataIfCm
    {
        public enum DataIfLane
        {
            LANE_A = 0,
            LANE_B,
            NUM_LANE,
        }
    }
}
