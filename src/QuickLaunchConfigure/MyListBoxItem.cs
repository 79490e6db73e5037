/*
 * Immutable chooser entry holding a display name, icon path, desktop flag and command, plus a fill
 * colour derived from the flag.
 */
using System;

namespace QuickLaunchConfigure
{
    public class MyListBoxItem
    {
        public MyListBoxItem(String name, String image, int isDesktop = 0, String exec = "")
        {
            Name = name;
            Image = image;
            IsDesktop = isDesktop;
            Execute = exec;
            // Zero gives #0078d7, the same blue AdvancedSettings paints as RGB 0,120,215.
            RectangleFill = (IsDesktop == 0) ? "#0078d7" : "Transparent";
        }
        public String Name { get; private set; }
        public String Image { get; private set; }
        public int IsDesktop { get; private set; }
        public String Execute { get; private set; }
        public String RectangleFill { get; private set; }
    }
}
