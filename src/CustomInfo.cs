/*
 * Holds serializable display settings: a link text, a link target and a folder path, each preset
 * by the constructor and replaceable through its setter.
 */
using System;

namespace WinRecorderStore
{
    [Serializable]
    public class CustomInfo
    {
        public CustomInfo()
        {
            TextLink = "www.GalsanorControl.it";
            Link = "www.logikacontrol.it";
            CommonFileFolder = @"\Galsanor Control\WinRecorderStore\";
        }
        public string TextLink { get; set; }
        public string Link { get; set; }
        public string CommonFileFolder { get; set; }
    }
}
