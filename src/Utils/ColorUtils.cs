/*
 * Holds fixed RGB colors for menu items and for the upgrade, install, waiting, run and downloading
 * buttons as get-only static properties. Each value is created once by its initializer, and
 * because Color is a struct, callers get a copy.
 */
using System.Drawing;

namespace IxsaRio.Utils
{
    public static class ColorUtils
    {
        #region Menus menus

        /// <summary>
        /// Each menu pair has a default value and an alternate. The alternate border reuses 233,
        /// 88, 23, which the install and waiting colors below repeat.
        /// </summary>
        public static Color MenuBorderColorDefault { get; } = Color.FromArgb(227, 228, 229);
        public static Color MenuBorderColor { get; } = Color.FromArgb(233, 88, 23);

        public static Color MenuForeColorDefault { get; } = Color.FromArgb(51, 51, 51);
        public static Color MenuForeColor { get; } = Color.FromArgb(255, 255, 255);
        #endregion

        #region ToggleBack btnUpgrade
        public static Color BtnUpgradeDefaultBorderColor { get; } = Color.FromArgb(55, 192, 88);
        public static Color BtnUpgradeToggleBack { get; } = Color.FromArgb(55, 192, 88);
        public static Color BtnUpgradeToggleBackHover { get; } = Color.FromArgb(95,205,121);
        #endregion

        #region RoundButton buttonInstall
        public static Color BtnInstallDefaultBack { get; } = Color.FromArgb(233, 88, 23);
        public static Color BtnInstallBorderColor { get; } = Color.FromArgb(233, 88, 23);
        #endregion

        #region RoundButton buttonWaitting
        /// <summary>
        /// The waiting default back is the same 240, 192, 171 as BtnDownloadingDefaultBack, while
        /// its border, text, hover and active colors all repeat 233, 88, 23.
        /// </summary>
        public static Color BtnWaittingDefaultBack { get; } = Color.FromArgb(240, 192, 171);
        public static Color BtnWaittingBorderColor { get; } = Color.FromArgb(233, 88, 23);
        public static Color BtnWaittingForceColor { get; } = Color.FromArgb(233, 88, 23);

        public static Color BtnWaittingBackHover { get; } = Color.FromArgb(233, 88, 23);
        public static Color BtnWaittingBackActive { get; } = Color.FromArgb(233, 88, 23);
        #endregion
        
        #region ORoundButton buttonRun
        public static Color BtnRunDefaultBack { get; } = Color.FromArgb(243, 243, 243);
        public static Color BtnRunDefaultBorderColor { get; } = Color.FromArgb(172, 172, 172);
        public static Color BtnRunForceColor { get; } = Color.FromArgb(51, 51, 51);
        #endregion
        
        #region RoundButton buttonDownloading
        /// <summary>
        /// BtnRunBackHover is declared here, beside the downloading back, not with the other run
        /// colors.
        /// </summary>
        public static Color BtnRunBackHover { get; } = Color.FromArgb(233, 175, 132);
        public static Color BtnDownloadingDefaultBack { get; } = Color.FromArgb(240, 192, 171);
        #endregion
    }
}
