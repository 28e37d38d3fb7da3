// Stand-in for DevExpress: DevExpress.LookAndFeel and DevExpress.Skins (style settings kept as plain values).
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
    }

    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        public List<SkinContainer> Skins { get; } = new List<SkinContainer>();

        /// <summary>
        /// Empty here, so Skins gains nothing; DevExpress registers the skins that the assembly
        /// holds.
        /// </summary>
        public void RegisterAssembly(Assembly assembly) { }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>The suite's own skins: their assemblies are registered by type.</summary>
    public class SkinConfigGenerales { }

    public class WelleToSkin { }
}
