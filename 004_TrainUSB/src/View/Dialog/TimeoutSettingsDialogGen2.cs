namespace TrainUSB.View.Dialog
{
    /// <summary>
    /// LTSSM timeout settings for Gen2: the same transition conditions, timeouts and transition
    /// delay as Gen1 x2, under its own title. The timeout settings and option controllers bind its
    /// controls and handle its buttons.
    /// </summary>
    public class TimeoutSettingsDialogGen2 : TimeoutSettingsDialogGen1x2
    {
        public TimeoutSettingsDialogGen2()
        {
            this.Name = "TimeoutSettingsDialogGen2";
            this.Text = "LTSSM Timeout Settings (Gen2)";
        }
    }
}
