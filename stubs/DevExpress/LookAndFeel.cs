// Replacement for the DevExpress look-and-feel and skin libraries (UserLookAndFeel, BonusSkins),
// which no package registry serves. Skins are not drawn: the name chosen is only kept.
namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "DevExpress Style";
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>Makes the bonus skins known; this replacement draws no skins, so there is nothing to add.</summary>
        public static void Register()
        {
        }
    }
}

namespace DevExpress.Skins { internal static class Namespace { } }
