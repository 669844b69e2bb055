// Stand-in for the I2 Localization plugin (I2.Loc): only imported by the scripts; the game's texts come from LocalizationText.
namespace I2.Loc { internal static class Namespace { } }
