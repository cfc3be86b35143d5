/*
 * Static catalogue of device mockup templates in three groups. Each entry is a TemplateData built
 * from a group label, a device display name and a per-entry identifier such as IphoneXsFront.
 * GetTemplates picks a group by casting the TemplateGroup enum to an index into Groups, so the
 * order of Groups must match the enum's numeric values. The arrays are created once at type
 * initialization and handed out directly, so every caller shares the same instances.
 */
using Mokup.Scripts.Video;

namespace Data
{
    public static class ExportTemplates
    {
        /// <summary>
        /// IPhone group, laid out device by device; the first two strings repeat for every template
        /// of one device. Callers receive entries in this array order, so reordering lines changes
        /// the order they see.
        /// </summary>
        public static readonly TemplateData[] IPhone = {
            new TemplateData("IPhone", "IPhone XS", "IphoneXsFront"),
            new TemplateData("IPhone", "IPhone XS", "IphoneXSide"),
            new TemplateData("IPhone", "IPhone XS", "IphoneXsIsometric"),
            new TemplateData("IPhone", "IPhone XS", "IphoneXsIsometric2"),
            new TemplateData("IPhone", "IPhone XS", "IphoneXsSide"),
            new TemplateData("IPhone", "IPhone XS", "IphoneXsSide2"),
            new TemplateData("IPhone", "IPhone XS", "IphoneXsSide3"),

            new TemplateData("IPhone", "IPhone XR", "IphoneXrFront"),
            new TemplateData("IPhone", "IPhone XR", "IphoneXrHorizontal"),
            new TemplateData("IPhone", "IPhone XR", "IphoneXrIsometric"),
            new TemplateData("IPhone", "IPhone XR", "IphoneXrSide"),
            new TemplateData("IPhone", "IPhone XR", "IphoneXrSide2"),
            new TemplateData("IPhone", "IPhone XR", "IphoneXrSide3"),

            new TemplateData("IPhone", "IPhone X", "IPhoneXIsometric2"),
            new TemplateData("IPhone", "IPhone X", "IPhoneXIsometric"),
            new TemplateData("IPhone", "IPhone X", "IphoneXFront"),
            new TemplateData("IPhone", "IPhone X", "IphoneXHorizontal"),
            new TemplateData("IPhone", "IPhone X", "IPhoneXHorizontal2"),
            new TemplateData("IPhone", "IPhone X", "IphoneXSide"),

            new TemplateData("IPhone", "IPhone 8", "Iphone8Front"),
            new TemplateData("IPhone", "IPhone 8", "Iphone8Side"),
            new TemplateData("IPhone", "IPhone 8", "Iphone8Side2"),
            new TemplateData("IPhone", "IPhone 8", "Iphone8Side3"),
            new TemplateData("IPhone", "IPhone 8", "Iphone8Isometric"),
            new TemplateData("IPhone", "IPhone 8", "Iphone8Isometric2"),
            new TemplateData("IPhone", "IPhone 8", "Iphone8Horizontal"),
            new TemplateData("IPhone", "IPhone 8", "Iphone8Horizontal2"),
            new TemplateData("IPhone", "IPhone 8", "Iphone8Horizontal3"),
        };

        /// <summary>
        /// Android group with the same layout as IPhone: the group label is constant, and the
        /// second string changes at each device block. The trailing comma after the last entry is
        /// legal in C# array initializers.
        /// </summary>
        public static readonly TemplateData[] Android = {
            new TemplateData("Android", "Galaxy S9", "S9Front"),
            new TemplateData("Android", "Galaxy S9", "S9Horizontal"),
            new TemplateData("Android", "Galaxy S9", "S9Horizontal2"),
            new TemplateData("Android", "Galaxy S9", "S9Side"),
            new TemplateData("Android", "Galaxy S9", "S9Side2"),
            new TemplateData("Android", "Galaxy S9", "S9Side3"),

            new TemplateData("Android", "Pixel 2", "Pixel2Front"),
            new TemplateData("Android", "Pixel 2", "Pixel2FrontHorizontal"),
            new TemplateData("Android", "Pixel 2", "Pixel2Isometric"),
            new TemplateData("Android", "Pixel 2", "Pixel2Isometric2"),
            new TemplateData("Android", "Pixel 2", "Pixel2Isometric3"),
            new TemplateData("Android", "Pixel 2", "Pixel2Isometric4"),
            new TemplateData("Android", "Pixel 2", "Pixel2Side"),
            new TemplateData("Android", "Pixel 2", "Pixel2Side2"),

            new TemplateData("Android", "One Plus 6", "OnePlus6Front"),
            new TemplateData("Android", "One Plus 6", "OnePlus6Horizontal"),
            new TemplateData("Android", "One Plus 6", "OnePlus6Iso"),
            new TemplateData("Android", "One Plus 6", "OnePlus6Side"),

            new TemplateData("Android", "Galaxy S10+", "S10PlusVertical1"),
            new TemplateData("Android", "Galaxy S10+", "S10PlusVertical2"),
            new TemplateData("Android", "Galaxy S10+", "S10PlusSide1"),
            new TemplateData("Android", "Galaxy S10+", "S10PlusSide2"),
            new TemplateData("Android", "Galaxy S10+", "S10PlusSide3"),
            new TemplateData("Android", "Galaxy S10+", "S10PlusSide4"),
            new TemplateData("Android", "Galaxy S10+", "S10PlusSide5"),
            new TemplateData("Android", "Galaxy S10+", "S10PlusHorizontal1"),
            new TemplateData("Android", "Galaxy S10+", "S10PlusHorizontal2"),
        };

        /// <summary>
        /// Web group, mixing browser templates with laptop and desktop templates under the single
        /// group label "Web". Entries are grouped by the device name in the second argument.
        /// </summary>
        public static readonly TemplateData[] Web = {
            new TemplateData("Web", "Chrome", "chrome"),
            new TemplateData("Web", "Safari", "safari"),
            new TemplateData("Web", "Surface 2", "SurfaceLaptop2Front1"),
            new TemplateData("Web", "Surface 2", "SurfaceLaptop2Side1"),
            new TemplateData("Web", "Surface 2", "SurfaceLaptop2Side2"),
            new TemplateData("Web", "Surface 2", "SurfaceLaptop2Side3"),
            new TemplateData("Web", "Surface 2", "SurfaceLaptop2Side4"),
            new TemplateData("Web", "Surface 2", "SurfaceLaptop2Side5"),
            new TemplateData("Web", "Surface 2", "SurfaceLaptop2Top"),

            new TemplateData("Web", "MateBook", "HuawayFront"),
            new TemplateData("Web", "MateBook", "HuawaySide"),
            new TemplateData("Web", "MateBook", "HuawaySide2"),
            new TemplateData("Web", "MateBook", "HuawaySide3"),
            new TemplateData("Web", "MateBook", "HuawaySide4"),
            new TemplateData("Web", "MateBook", "HuawaySide7"),
            new TemplateData("Web", "MateBook", "HuawayTop"),

            new TemplateData("Web", "iMac", "IMacFront"),
            new TemplateData("Web", "iMac", "IMacIsometric1"),
            new TemplateData("Web", "iMac", "IMacIsometric2"),
            new TemplateData("Web", "iMac", "IMacSide1"),
            new TemplateData("Web", "iMac", "IMacSide2"),
            new TemplateData("Web", "iMac", "IMacTop"),

            new TemplateData("Web", "Air", "MacAirFront"),
            new TemplateData("Web", "Air", "MacAirIso"),
            new TemplateData("Web", "Air", "MacAirSide"),
            new TemplateData("Web", "Air", "MacAirSide2"),
            new TemplateData("Web", "Air", "MacAirSide3"),
            new TemplateData("Web", "Air", "MacAirTop"),
            new TemplateData("Web", "Air", "MacAirTop2"),

            new TemplateData("Web", "Macbook", "MacbookFront"),
            new TemplateData("Web", "Macbook", "MacbookSide"),
            new TemplateData("Web", "Macbook", "MacbookSide2"),
            new TemplateData("Web", "Macbook", "MacbookTop"),

            new TemplateData("Web", "Macbook Pro", "MacProFront"),
            new TemplateData("Web", "Macbook Pro", "MacProIso"),
            new TemplateData("Web", "Macbook Pro", "MacProIso2"),
            new TemplateData("Web", "Macbook Pro", "MacProSide"),
            new TemplateData("Web", "Macbook Pro", "MacProSide3"),
            new TemplateData("Web", "Macbook Pro", "MacProSide4"),
            new TemplateData("Web", "Macbook Pro", "MacProTop"),

            new TemplateData("Web", "XPS", "XpsFront"),
            new TemplateData("Web", "XPS", "XpsSide"),
            new TemplateData("Web", "XPS", "XpsSide2"),
            new TemplateData("Web", "XPS", "XpsSide3"),
            new TemplateData("Web", "XPS", "XpsSide4"),
            new TemplateData("Web", "XPS", "XpsSide5"),
            new TemplateData("Web", "XPS", "XpsTop"),
        };

        /// <summary>
        /// GetTemplates relies on this index order: the enum member cast to 0 gets IPhone, 1 gets
        /// Android and 2 gets Web. Because static initializers run in declaration order, Groups
        /// must stay below the three arrays; moved above them, it would hold three nulls.
        /// </summary>
        private static readonly TemplateData[][] Groups = { IPhone, Android, Web };

        /// <summary>
        /// Returns the shared array for a group by plain indexing. A TemplateGroup whose integer
        /// value falls outside 0 to 2 throws IndexOutOfRangeException. No copy is made, so changing
        /// an element changes it for every later caller.
        /// </summary>
        public static TemplateData[] GetTemplates(TemplateGroup templateGroup)
        {
            // Example: a value whose integer is 1 returns the Android array.
            return Groups[(int)templateGroup];
        }
    }
}
