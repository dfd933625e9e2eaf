/*
 * Registers a font file with GDI for the current session through a P/Invoke into gdi32. A missing
 * file is skipped, and any exception the call raises is logged instead of thrown.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace IxsaRio
{
    /// <summary>
    /// 字体注册
    /// </summary>
    public static class FontManager
    {
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern int AddFontResource(string lpFileName);

        /// <summary>
        /// 字体文件存在时注册到当前会话，供按字体名创建字体；否则使用系统默认字体
        /// </summary>
        public static void InstallFont(string fontPath)
        {
            if (!File.Exists(fontPath))
            {
                return;
            }
            try
            {
                // The count of fonts that AddFontResource returns is not checked.
                AddFontResource(fontPath);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller gets no signal either way.
                LogHelper.WriteLog(ex);
            }
        }
    }
}
