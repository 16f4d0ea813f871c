/*
 * Mirrors the Win32 LVITEM structure so it can be passed to list-view messages via interop.
 */
using System;
using System.Runtime.InteropServices;

namespace GARVEDEX.Parser
{
    /// <summary>
    /// Sequential layout keeps the native field order. CharSet.Auto marshals pszText as Unicode on
    /// current Windows.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct LVITEM
    {
        public int mask;
        public int iItem;
        public int iSubItem;
        public int state;
        public int stateMask;
        public string pszText;
        public int cchTextMax;
        public int iImage;
        public IntPtr lParam;
        public int iIndent;
        public int iGroupId;
        public int cColumns;
        public IntPtr puColumns;
    };
}
