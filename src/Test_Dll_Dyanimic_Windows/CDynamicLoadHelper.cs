/*
 * Routes native library loading, symbol lookup and unloading to either the Windows kernel32
 * functions or same-named exports of MONI_dlopen.so, deciding on every call from
 * Environment.OSVersion.Platform. The three public methods form one cycle: the handle returned by
 * LoadLibrary is what GetProcAddress and FreeLibrary take. No state is kept in the class, so
 * callers own each handle and must free it themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace Test_Dll_Dyanimic_Windows
{
    class CDynamicLoadHelper
    {
        /// <summary>
        /// 若要处理windows动态库
        /// </summary>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("Kernel32.dll", EntryPoint = "LoadLibrary", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LoadLibrary_Windows(string lpFileName);

        /// <summary>
        /// With the default CharSet the name string is marshalled as ANSI, which matches the single
        /// narrow form that kernel32 exports for GetProcAddress.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr GetProcAddress_Windows(IntPtr hModule, String lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CallingConvention = CallingConvention.StdCall)]
        private static extern bool FreeLibrary_Windows(IntPtr hModule);

        /// <summary>
        /// 若要处理 centos linux so 库
        /// </summary>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("MONI_dlopen.so", EntryPoint = "LoadLibrary", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr LoadLibrary_Linux(string lpFileName);

        /// <summary>
        /// These Linux imports use Cdecl, and the runtime resolves MONI_dlopen.so only when one of
        /// them is first called, so Windows runs never touch that file.
        /// </summary>
        [DllImport("MONI_dlopen.so", EntryPoint = "GetProcAddress", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GetProcAddress_Linux(IntPtr hModule, String lpProcName);

        [DllImport("MONI_dlopen.so", EntryPoint = "FreeLibrary", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool FreeLibrary_Linux(IntPtr hModule);

        public static IntPtr LoadLibrary(string lpFileName)
        {
            // The platform is checked again on each call instead of being cached.
            if (isWindows())
            {
                return LoadLibrary_Windows(lpFileName);
            }
            else
            {
                // Every platform not listed in isWindows, such as Unix or MacOSX, takes this
                // branch.
                return LoadLibrary_Linux(lpFileName);
            }
        }

        public static IntPtr GetProcAddress(IntPtr hModule, String lpProcName)
        {
            if (isWindows())
            {
                return GetProcAddress_Windows(hModule, lpProcName);
            }
            else
            {
                return GetProcAddress_Linux(hModule, lpProcName);
            }
        }

        /// <summary>
        /// Returns the native success flag, so a nonzero Windows result becomes true.
        /// </summary>
        public static bool FreeLibrary(IntPtr hModule)
        {
            if (isWindows())
            {
                return FreeLibrary_Windows(hModule);
            }
            else
            {
                return FreeLibrary_Linux(hModule);
            }
        }

        /// <summary>
        /// 判断操作系统是否是windows
        /// </summary>
        /// <returns></returns>
        private static bool isWindows()
        {
            OperatingSystem os = Environment.OSVersion;
            // Four Windows families return true; any other PlatformID value falls to default.
            switch (os.Platform)
            {
                case PlatformID.Win32S:
                    return true;
                case PlatformID.Win32Windows:
                    return true;
                case PlatformID.Win32NT:
                    return true;
                case PlatformID.WinCE:
                    return true;
                default:
                    return false;
            }
        }
    }
}
