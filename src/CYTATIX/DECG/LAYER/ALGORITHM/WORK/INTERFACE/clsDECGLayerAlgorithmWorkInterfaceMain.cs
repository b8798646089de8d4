/*
 * Wraps several native analysis libraries behind one object: beat detection and filtering, atrial
 * fibrillation, template classification and heart rate variability. Each public method picks a
 * Windows path or a Linux .so path through GetIsWindow, and that method as written returns true.
 * For the beat and HRV libraries, the Windows path calls delegates bound at run time to a numbered
 * copy of the library file owned by this instance. InitDll1 then InitDll2, or InitDll_Hrv, must
 * therefore run before those wrappers, and FreeDll or FreeDll_Hrv unloads and deletes the copy.
 * The fibrillation and template wrappers call static imports directly and need no setup.
 */
using System;
using System.Text;
using CYTATIX.DECG.LAYER.RECODE.WORK;
using Test_Dll_Dyanimic_Windows;
using System.Runtime.InteropServices;
using CYTATIX.DECG.LAYER.TYPE;
namespace CYTATIX.DECG.LAYER.ALGORITHM.WORK.INTERFACE
{
    /// <summary>
    /// Each instance keeps its own loader objects, copy paths, instance numbers and delegate
    /// fields. The two static counters are shared by every instance in the process, and they are
    /// the only state the instances share on the C# side.
    /// </summary>
    public class clsDECGLayerAlgorithmWorkInterfaceMain
    {
        #region 波形识别
        #region DLL函数申明
        //函数申明
        #region Windows函数申明
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatInitIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatInitIO(int SamplingRateIn, int ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, int[] LeadIn, int LeadLenIn);
        /// <summary>
        /// These static Windows imports bind by file name to the unnumbered beat library the first
        /// time each one is called. They do not go through the numbered copy that the delegate
        /// fields use, so they see that library's state and not any instance's copy.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "Fun_DEcg_FilterIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIFun_DEcg_FilterIO(short[] DataIn, short[] DataOut);
        /// <summary>
        /// No length travels with the sample buffer, so the native code alone decides how many
        /// elements it reads from DataIn.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatDataIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatDataIO(short[] DataIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatLINELenIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINELenIO();
        /// <summary>
        /// The index and the ref result go to native code as given; nothing on this side checks the
        /// index against the count that the length export reports.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut);

        /// <summary>
        /// The Linux imports match the Windows ones export for export. They bind by name to one
        /// shared .so that is loaded once per process, so on this path every instance uses the same
        /// module and the same native state.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatInitIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatInitIO_SO(int SamplingRateIn, int ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, int[] LeadIn, int LeadLenIn);
        /// <summary>
        /// Both arrays are pinned primitive arrays, so samples the native filter writes into
        /// DataOut land directly in the caller's array.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "Fun_DEcg_FilterIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIFun_DEcg_FilterIO_SO(short[] DataIn, short[] DataOut);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatDataIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatDataIO_SO(short[] DataIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatLINELenIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINELenIO_SO();
        /// <summary>
        /// Same index and result contract as the Windows import for this export.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_SO(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut);

        #endregion
        #region 加载函数申明
        //Window
        private delegate int APIDEcgAnalysisBeatInitIO_Dynamic(int SamplingRateIn, int ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, int[] LeadIn, int LeadLenIn);
        /// <summary>
        /// Each delegate type repeats the parameter list of the export it binds. A change to a
        /// native signature has to be made here, in both static imports and in the matching
        /// GetAddress call, or the call will pass mismatched arguments.
        /// </summary>
        private delegate int APIFun_DEcg_FilterIO_Dynamic(short[] DataIn, short[] DataOut);
        private delegate int APIDEcgAnalysisBeatDataIO_Dynamic(short[] DataIn);
        private delegate int APIDEcgAnalysisBeatLINELenIO_Dynamic();
        /// <summary>
        /// The ref parameter carries the caller's result variable through the delegate into native
        /// code, so the beat the native side writes comes back to the caller.
        /// </summary>
        private delegate int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_Dynamic(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut);

        #endregion
        #region 变量申明
        //------------------变量申明区域--BEGIN---------------------------//
        Test_Dll_Dyanimic_Windows.TestDLL_Dynamic_Func mydll = new TestDLL_Dynamic_Func();
        //Window
        APIDEcgAnalysisBeatInitIO_Dynamic myAPIDEcgAnalysisBeatInitIO_Dynamic;
        /// <summary>
        /// These fields stay null until InitDll1 binds them. Calling a beat wrapper before then
        /// fails with a NullReferenceException on the Windows branch.
        /// </summary>
        APIFun_DEcg_FilterIO_Dynamic myAPIFun_DEcg_FilterIO_Dynamic;
        APIDEcgAnalysisBeatDataIO_Dynamic myAPIDEcgAnalysisBeatDataIO_Dynamic;
        APIDEcgAnalysisBeatLINELenIO_Dynamic myAPIDEcgAnalysisBeatLINELenIO_Dynamic;
        APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_Dynamic myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_Dynamic;


        /// <summary>
        /// Set only by InitDll2 and cleared only by FreeDll; while it is true, both beat init
        /// methods skip their work.
        /// </summary>
        private bool isInit = false;
        /// <summary>
        /// Shared by all instances and only ever incremented, so after FreeDll a re-init gets a new
        /// number and never reuses an old one.
        /// </summary>
        private static int totalInstanceNum = 0;
        /// <summary>
        /// The number of this instance's current copy; it is taken from the static counter at the
        /// moment InitDll1 runs.
        /// </summary>
        private int instanceNum = 0;
        /// <summary>
        /// The source file for every numbered copy. It is built once per instance at construction
        /// from the application base directory and is never loaded itself through the delegate
        /// path.
        /// </summary>
        private string oldPath = AppDomain.CurrentDomain.BaseDirectory + "/" + "CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT" + ".dll";
        /// <summary>
        /// Null until InitDll1 runs. FreeDll before any init passes null to File.Exists, which
        /// returns false, so nothing is deleted.
        /// </summary>
        private string newPath;

        //------------------变量申明区域--END---------------------------//
        #endregion

        #region DLL_NEW
        #region Windows函数申明

        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatInitNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatInitNEWIO(int SamplingRateIn, int ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, int[] LeadIn, int LeadLenIn);
        /// <summary>
        /// The second Windows group also binds statically to the unnumbered file. This export
        /// returns nothing and takes two arrays, each followed by its own element count, which the
        /// native side trusts as given.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatInit211203IO", CallingConvention = CallingConvention.Cdecl)]
        static extern void APIDEcgAnalysisBeatInit211203IO(int[] Lead_BeatIn, int Lead_BeatLenIn, int[] Lead_QRSIn, int Lead_QRSLenIn);
        /// <summary>
        /// Same buffer contract as the first filter import: two pinned short arrays with no length,
        /// and results written in place into DataOut.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisFilterNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisFilterNEWIO(short[] DataIn, short[] DataOut);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatDataNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatDataNEWIO(short[] DataIn);
        /// <summary>
        /// Identical signature to the export above, but a different entry point; the wrappers keep
        /// the two strictly apart.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatDataNEWALLIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatDataNEWALLIO(short[] DataIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatLINELenNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINELenNEWIO();
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut);
        /// <summary>
        /// One call fills two results, the beat record and the per-lead parameters, through
        /// separate ref parameters.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll", EntryPoint = "DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut, ref clsDECGTypeBeatParamLead BeatLeadOut);

        #endregion
        #region Linux函数申明
        /// <summary>
        /// Linux counterparts of the second group, bound by name to the shared .so, so they share
        /// one native state per process.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatInitNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatInitNEWIO_SO(int SamplingRateIn, int ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, int[] LeadIn, int LeadLenIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatInit211203IO", CallingConvention = CallingConvention.Cdecl)]
        static extern void APIDEcgAnalysisBeatInit211203IO_SO(int[] Lead_BeatIn, int Lead_BeatLenIn, int[] Lead_QRSIn, int Lead_QRSLenIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisFilterNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisFilterNEWIO_SO(short[] DataIn, short[] DataOut);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatDataNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatDataNEWIO_SO(short[] DataIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatDataNEWALLIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatDataNEWALLIO_SO(short[] DataIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatLINELenNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINELenNEWIO_SO();
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_SO(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut);
        /// <summary>
        /// The two-result getter on the Linux path; argument order matches the Windows export
        /// exactly.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.so", EntryPoint = "DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_SO(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut, ref clsDECGTypeBeatParamLead BeatLeadOut);
        #endregion
        #region 加载函数申明
        /// <summary>
        /// These nested delegate types have no access modifier and so are private to the class.
        /// Like the first set, each one must match its export's signature exactly.
        /// </summary>
        delegate int APIDEcgAnalysisBeatInitNEWIO_Dynamic(int SamplingRateIn, int ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, int[] LeadIn, int LeadLenIn);
        delegate void APIDEcgAnalysisBeatInit211203IO_Dynamic(int[] Lead_BeatIn, int Lead_BeatLenIn, int[] Lead_QRSIn, int Lead_QRSLenIn);
        delegate int APIDEcgAnalysisFilterNEWIO_Dynamic(short[] DataIn, short[] DataOut);
        delegate int APIDEcgAnalysisBeatDataNEWIO_Dynamic(short[] DataIn);
        delegate int APIDEcgAnalysisBeatDataNEWALLIO_Dynamic(short[] DataIn);
        delegate int APIDEcgAnalysisBeatLINELenNEWIO_Dynamic();
        delegate int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_Dynamic(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut);
        /// <summary>
        /// Its two ref parameters are passed straight through to the bound export.
        /// </summary>
        delegate int APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_Dynamic(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut, ref clsDECGTypeBeatParamLead BeatLeadOut);
        #endregion
        #region 变量申明

        //Window
        APIDEcgAnalysisBeatInitNEWIO_Dynamic myAPIDEcgAnalysisBeatInitNEWIO_Dynamic;
        /// <summary>
        /// These fields are bound by InitDll2, not InitDll1, and stay null until it runs.
        /// </summary>
        APIDEcgAnalysisBeatInit211203IO_Dynamic myAPIDEcgAnalysisBeatInit211203IO_Dynamic;
        APIDEcgAnalysisFilterNEWIO_Dynamic myAPIDEcgAnalysisFilterNEWIO_Dynamic;
        APIDEcgAnalysisBeatDataNEWIO_Dynamic myAPIDEcgAnalysisBeatDataNEWIO_Dynamic;
        APIDEcgAnalysisBeatDataNEWALLIO_Dynamic myAPIDEcgAnalysisBeatDataNEWALLIO_Dynamic;
        APIDEcgAnalysisBeatLINELenNEWIO_Dynamic myAPIDEcgAnalysisBeatLINELenNEWIO_Dynamic;
        APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_Dynamic myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_Dynamic;
        /// <summary>
        /// The last field bound by InitDll2, and the last resolved before isInit is set.
        /// </summary>
        APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_Dynamic myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_Dynamic;


        #endregion

        #endregion
        #endregion

        #region 函数实现
        /// <summary>
        /// Undoes InitDll1 and InitDll2 for this instance. The delegate fields keep their old
        /// values, so both init methods must run again before any beat wrapper is used.
        /// </summary>
        public void FreeDll()
        {
            // Unloading has to come first: on Windows a loaded module's file cannot be deleted, so
            // reversing these steps would make File.Delete throw.
            mydll.FreeDLL();
            //删除文件
            if (System.IO.File.Exists(newPath))
            {
                // Deletes only this instance's numbered copy; the source file at oldPath is never
                // touched.
                System.IO.File.Delete(newPath);
            }
            // Clearing the flag lets the next InitDll1 take a fresh number from the static counter
            // and load a new copy.
            isInit = false;
        }
        /// <summary>
        /// Takes the next instance number, ensures a numbered copy of the beat library exists,
        /// loads it, and binds the first five delegates. It never sets isInit, so it must be
        /// followed by InitDll2; a second call before that takes another number and loads another
        /// copy.
        /// </summary>
        public void InitDll1()
        {
            // Skips everything once InitDll2 has marked this instance as initialised.
            if (!isInit)
            {
                // With two instances, the first to reach this line gets 1 and the next gets 2.
                // Because the counter is static, numbers are unique per process, not per instance.
                totalInstanceNum++;
                // The number is used to build the copy's file name.
                instanceNum = totalInstanceNum;
                //动态库重命名
                newPath = oldPath.Replace(".dll", instanceNum.ToString() + ".dll");
                //将原动态库拷贝一份
                if (!System.IO.File.Exists(newPath))
                {
                    // A copy is made only when none exists, so a file left at the same numbered
                    // path is loaded as it is. File.Copy throws if oldPath is missing.
                    System.IO.File.Copy(oldPath, newPath);
                }
                // Loads the numbered copy, so every GetAddress call below resolves exports in this
                // instance's own file rather than in the shared one.
                mydll.LoadDLL(newPath);
                // The export name string must match the native symbol exactly; the result is cast
                // to the delegate type given as the second argument.
                myAPIDEcgAnalysisBeatInitIO_Dynamic = (APIDEcgAnalysisBeatInitIO_Dynamic)mydll.GetAddress("DEcgAnalysisBeatInitIO", typeof(APIDEcgAnalysisBeatInitIO_Dynamic));
                myAPIFun_DEcg_FilterIO_Dynamic = (APIFun_DEcg_FilterIO_Dynamic)mydll.GetAddress("Fun_DEcg_FilterIO", typeof(APIFun_DEcg_FilterIO_Dynamic));
                myAPIDEcgAnalysisBeatDataIO_Dynamic = (APIDEcgAnalysisBeatDataIO_Dynamic)mydll.GetAddress("DEcgAnalysisBeatDataIO", typeof(APIDEcgAnalysisBeatDataIO_Dynamic));
                myAPIDEcgAnalysisBeatLINELenIO_Dynamic = (APIDEcgAnalysisBeatLINELenIO_Dynamic)mydll.GetAddress("DEcgAnalysisBeatLINELenIO", typeof(APIDEcgAnalysisBeatLINELenIO_Dynamic));
                // This binding must stay inside the guard, after LoadDLL, like the four before it.
                myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_Dynamic = (APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_Dynamic)mydll.GetAddress("DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH", typeof(APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_Dynamic));
            }

        }
        /// <summary>
        /// Binds the eight delegates of the second set from the module that InitDll1 loaded into
        /// mydll, so it only works after InitDll1. It is the method that marks the beat library as
        /// initialised.
        /// </summary>
        public void InitDll2()
        {
            // The guard stops a repeated call from rebinding the delegates after initialisation.
            if (!isInit)
            {
                // Resolved from the same loaded copy as the first set, so both sets share that
                // copy's native state.
                myAPIDEcgAnalysisBeatInitNEWIO_Dynamic = (APIDEcgAnalysisBeatInitNEWIO_Dynamic)mydll.GetAddress("DEcgAnalysisBeatInitNEWIO", typeof(APIDEcgAnalysisBeatInitNEWIO_Dynamic));
                myAPIDEcgAnalysisBeatInit211203IO_Dynamic = (APIDEcgAnalysisBeatInit211203IO_Dynamic)mydll.GetAddress("DEcgAnalysisBeatInit211203IO", typeof(APIDEcgAnalysisBeatInit211203IO_Dynamic));
                myAPIDEcgAnalysisFilterNEWIO_Dynamic = (APIDEcgAnalysisFilterNEWIO_Dynamic)mydll.GetAddress("DEcgAnalysisFilterNEWIO", typeof(APIDEcgAnalysisFilterNEWIO_Dynamic));
                myAPIDEcgAnalysisBeatDataNEWIO_Dynamic = (APIDEcgAnalysisBeatDataNEWIO_Dynamic)mydll.GetAddress("DEcgAnalysisBeatDataNEWIO", typeof(APIDEcgAnalysisBeatDataNEWIO_Dynamic));
                myAPIDEcgAnalysisBeatDataNEWALLIO_Dynamic = (APIDEcgAnalysisBeatDataNEWALLIO_Dynamic)mydll.GetAddress("DEcgAnalysisBeatDataNEWALLIO", typeof(APIDEcgAnalysisBeatDataNEWALLIO_Dynamic));
                myAPIDEcgAnalysisBeatLINELenNEWIO_Dynamic = (APIDEcgAnalysisBeatLINELenNEWIO_Dynamic)mydll.GetAddress("DEcgAnalysisBeatLINELenNEWIO", typeof(APIDEcgAnalysisBeatLINELenNEWIO_Dynamic));
                myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_Dynamic = (APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_Dynamic)mydll.GetAddress("DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW", typeof(APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_Dynamic));
                // This is the last binding; after it, every beat delegate field is set.
                myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_Dynamic = (APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_Dynamic)mydll.GetAddress("DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206", typeof(APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_Dynamic));
            }
            // The flag is set outside the guard, so it is true after any call to this method, even
            // if InitDll1 was skipped.
            isInit = true;
        }

        #region 函数实现
        //算法调用的接口封装
        /// <summary>
        /// 算法调用的接口封装
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatInitIO(int SamplingRateIn, double ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, ref int[] LeadIn, int LeadLenIn)
        {
            // The native side takes this value as an integer in thousandths. The decimal keeps
            // 1.001 at 1001, where the double product falls just below it. Math.Floor rounds
            // toward negative infinity: 2.5 gives 2500, 0.0049 gives 4, and -0.0005 gives -1.
            int value = (int)Math.Floor((decimal)ADIn * 1000);//乘以1000后取整，转化为整数处理算法
            // As GetIsWindow returns true, this branch is taken, and the call goes to this
            // instance's copy through the delegate.
            if (GetIsWindow())
            {
                // The thousandths value replaces ADIn here, and the array goes to native code
                // without the ref, which only concerns the caller's variable.
                return myAPIDEcgAnalysisBeatInitIO_Dynamic(SamplingRateIn, value, BLIn, LeadSumIn, FilterTypeIn, LeadIn, LeadLenIn);
            }
            else
            {
                // The .so call takes the same converted value and the same arguments in the same
                // order.
                return APIDEcgAnalysisBeatInitIO_SO(SamplingRateIn, value, BLIn, LeadSumIn, FilterTypeIn, LeadIn, LeadLenIn);
            }
        }

        /// <summary>
        /// Runs one buffer through the first filter export. The ref modifiers are not used to
        /// reassign the arrays, so callers get the filtered samples by reading the DataOut array
        /// they passed in.
        /// </summary>
        public int DECGAnalysisFun_APIFun_DEcg_FilterIO(ref short[] DataIn, ref short[] DataOut)
        {
            //Filter Packet BEGIN---------DEcG
            if (GetIsWindow())
            {
                // Calls the delegate bound to this instance's copy, so filter state kept natively
                // is separate from other instances on this path.
                return myAPIFun_DEcg_FilterIO_Dynamic(DataIn, DataOut);
            }
            else
            {
                // On this path the filter state lives in the single shared .so.
                return APIFun_DEcg_FilterIO_SO(DataIn, DataOut);
            }
            //Filter Packet END---------DEcG
        }

        /// <summary>
        /// Passes one data block to the first analysis export and returns the native status
        /// unchanged.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatDataIO(ref short[] DataIn)
        {
            if (GetIsWindow())
            {
                // This delegate is bound to this instance's copy; its native state is shared with
                // the other first-set calls on the same copy.
                return myAPIDEcgAnalysisBeatDataIO_Dynamic(DataIn);
            }
            else
            {
                return APIDEcgAnalysisBeatDataIO_SO(DataIn);
            }
        }

        /// <summary>
        /// Returns the native count unchanged; no caching on this side.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatLINELenIO()
        {
            if (GetIsWindow())
            {
                // Has no arguments, so the count comes entirely from state left in this instance's
                // copy by earlier calls.
                return myAPIDEcgAnalysisBeatLINELenIO_Dynamic();
            }
            else
            {
                return APIDEcgAnalysisBeatLINELenIO_SO();
            }
        }

        /// <summary>
        /// Fetches one beat record by index into BeatOut; the native side writes through the ref,
        /// and the int it returns is passed back.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut)
        {
            if (GetIsWindow())
            {
                // The ref is forwarded as it is, so the caller's variable holds the result after
                // the call.
                return myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_Dynamic(IndexIn, ref BeatOut);
            }
            else
            {
                return APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH_SO(IndexIn, ref BeatOut);
            }
        }

        /// <summary>
        /// Initialisation entry for the second export set, with the same parameters and the same
        /// ADIn conversion as the first init wrapper.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatInitNEWIO(int SamplingRateIn, double ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, ref int[] LeadIn, int LeadLenIn)
        {
            // For example, 4.88 becomes decimal 4.88 and then 4880. A NaN or a value beyond int
            // range throws OverflowException here, before native code runs.
            int value = (int)Math.Floor((decimal)ADIn * 1000);//乘以1000后取整，转化为整数处理算法
            // Dispatches the same way as every other wrapper: through the delegate on Windows,
            // through the .so import otherwise.
            if (GetIsWindow())
            {
                // Uses the second-set delegate, which is null unless InitDll2 has run.
                return myAPIDEcgAnalysisBeatInitNEWIO_Dynamic(SamplingRateIn, value, BLIn, LeadSumIn, FilterTypeIn, LeadIn, LeadLenIn);
            }
            else
            {
                // The .so variant takes the identical argument list.
                return APIDEcgAnalysisBeatInitNEWIO_SO(SamplingRateIn, value, BLIn, LeadSumIn, FilterTypeIn, LeadIn, LeadLenIn);

            }
        }

        /// <summary>
        /// Passes two arrays with their counts to an export that returns nothing, so this wrapper
        /// cannot report failure.
        /// </summary>
        public void DECGAnalysisFun_APIDEcgAnalysisBeatInit211203IO(ref int[] Lead_BeatIn, int Lead_BeatLenIn, ref int[] Lead_QRSIn, int Lead_QRSLenIn)
        {
            if (GetIsWindow())
            {
                // Each length goes with its own array; a count larger than its array is passed on
                // unchecked.
                myAPIDEcgAnalysisBeatInit211203IO_Dynamic(Lead_BeatIn, Lead_BeatLenIn, Lead_QRSIn, Lead_QRSLenIn);

            }
            else
            {
                APIDEcgAnalysisBeatInit211203IO_SO(Lead_BeatIn, Lead_BeatLenIn, Lead_QRSIn, Lead_QRSLenIn);
            }
        }

        /// <summary>
        /// Filter of the second set; same in-place DataOut contract as the first filter wrapper.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisFilterNEWIO(ref short[] DataIn, ref short[] DataOut)
        {
            if (GetIsWindow())
            {
                // Bound by InitDll2; calling this wrapper after only InitDll1 hits a null
                // delegate.
                return myAPIDEcgAnalysisFilterNEWIO_Dynamic(DataIn, DataOut);
            }
            else
            {
                return APIDEcgAnalysisFilterNEWIO_SO(DataIn, DataOut);
            }
        }

        /// <summary>
        /// Sends one data block to the second set's per-block analysis export and returns its
        /// status.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatDataNEWIO(ref short[] DataIn)
        {
            if (GetIsWindow())
            {
                return myAPIDEcgAnalysisBeatDataNEWIO_Dynamic(DataIn);
            }
            else
            {
                return APIDEcgAnalysisBeatDataNEWIO_SO(DataIn);
            }
        }

        /// <summary>
        /// Same shape as the wrapper above, but it targets the separate ALL export, so the two may
        /// not be swapped.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatDataNEWALLIO(ref short[] DataIn)
        {
            if (GetIsWindow())
            {
                return myAPIDEcgAnalysisBeatDataNEWALLIO_Dynamic(DataIn);
            }
            else
            {
                return APIDEcgAnalysisBeatDataNEWALLIO_SO(DataIn);
            }
        }

        /// <summary>
        /// Returns the native count for the second set, which is kept apart from the first set's
        /// count.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatLINELenNEWIO()
        {
            if (GetIsWindow())
            {
                return myAPIDEcgAnalysisBeatLINELenNEWIO_Dynamic();
            }
            else
            {
                return APIDEcgAnalysisBeatLINELenNEWIO_SO();
            }
        }

        /// <summary>
        /// Fetches one beat record from the second set by index; the result comes back through
        /// BeatOut.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut)
        {
            if (GetIsWindow())
            {
                return myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_Dynamic(IndexIn, ref BeatOut);
            }
            else
            {
                return APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW_SO(IndexIn, ref BeatOut);
            }
        }

        /// <summary>
        /// Fetches a beat record and its per-lead parameters in one native call, so both refs are
        /// written by the same call.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206(int IndexIn, ref clsDECGTypeBeatWaveZH BeatOut, ref clsDECGTypeBeatParamLead BeatLeadOut)
        {
            if (GetIsWindow())
            {
                // Both refs are forwarded in order: the beat record, then the lead parameters.
                return myAPIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_Dynamic(IndexIn, ref BeatOut, ref BeatLeadOut);
            }
            else
            {
                return APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206_SO(IndexIn, ref BeatOut, ref BeatLeadOut);
            }
        }

        #endregion

        #endregion
        #endregion

        #region C# 房颤算法接口
        #region windows动态库接口定义
        /// <summary>
        /// Fibrillation exports are static imports of a library that is never copied, so all
        /// instances share one loaded module and its state. Its result struct comes back by ref.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_Af.dll", EntryPoint = "ArrhythmiaAFNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int ArrhythmiaAFNEWIO(int[] ArrayRRIn, int ArrayLenIn, int SamplingRateIn, int TypeIn, ref TYPE_Arrhythmia_New_AF ValueOut);

        /// <summary>
        /// The int result also comes back through a ref parameter, in addition to the return value.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_Af.dll", EntryPoint = "DEcgAnalysisArrhythmiaAfIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisArrhythmiaAfIO(int[] ArrayRRIn, int ArrayLenIn, int TypeIn, ref int AfLogOut);

        /// <summary>
        /// Linux counterpart of the structured-result export, with the same argument order.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_Af.so", EntryPoint = "ArrhythmiaAFNEWIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int ArrhythmiaAFNEWIO_SO(int[] ArrayRRIn, int ArrayLenIn, int SamplingRateIn, int TypeIn, ref TYPE_Arrhythmia_New_AF ValueOut);

        /// <summary>
        /// Linux counterpart of the int-result export.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_Af.so", EntryPoint = "DEcgAnalysisArrhythmiaAfIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APIDEcgAnalysisArrhythmiaAfIO_SO(int[] ArrayRRIn, int ArrayLenIn, int TypeIn, ref int AfLogOut);
        #endregion

        #region C#房颤法接口实现
        /// <summary>
        /// Forwards the RR array and its length to the int-result fibrillation export. No InitDll
        /// call is needed, because this path never uses a delegate; AfLogOut is written by native
        /// code through the ref.
        /// </summary>
        public int DECGAnalysisFun_APIDEcgAnalysisArrhythmiaAfIO(ref int[] ArrayRRIn, int ArrayLenIn, int TypeIn, ref int AfLogOut)
        {
            // Uses the same platform switch as the delegate wrappers, even though neither branch
            // depends on any init.
            if (GetIsWindow())
            {
                // The array goes without its ref; only its contents reach native code.
                return APIDEcgAnalysisArrhythmiaAfIO(ArrayRRIn, ArrayLenIn, TypeIn, ref AfLogOut);
            }
            else
            {
                // Same arguments on the Linux import.
                return APIDEcgAnalysisArrhythmiaAfIO_SO(ArrayRRIn, ArrayLenIn, TypeIn, ref AfLogOut);
            }
        }

        /// <summary>
        /// 房颤算法接口，返回int
        /// </summary>
        /// <param name="ArrayRRIn"></param>
        /// <param name="ArrayLenIn"></param>
        /// <param name="SamplingRateIn"></param>
        /// <param name="TypeIn"></param>
        /// <param name="AfLogOut"></param>
        /// <returns></returns>

        public int DECGAnalysisFun_APIDEcgAnalysisArrhythmiaAfIO_OLD(ref int[] ArrayRRIn, int ArrayLenIn, int SamplingRateIn, int TypeIn, ref int AfLogOut)
        {
            //输出格式：2=疑似房颤，0=非房颤
            TYPE_Arrhythmia_New_AF valueNow = new TYPE_Arrhythmia_New_AF();
            // Stays 0 only if neither native call assigns it, which cannot happen here, since
            // exactly one branch always runs.
            int value = 0;

            // Picks the structured-result export for the platform.
            if (GetIsWindow())
            {
                // valueNow is filled by native code but not copied to any output, so only the
                // return value and the derived flag reach the caller.
                value = ArrhythmiaAFNEWIO(ArrayRRIn, ArrayLenIn, SamplingRateIn, TypeIn, ref valueNow);
            }
            else
            {
                // Same call on the Linux path, also discarding valueNow after the call.
                value = ArrhythmiaAFNEWIO_SO(ArrayRRIn, ArrayLenIn, SamplingRateIn, TypeIn, ref valueNow);
            }
            // Turns the native return into the caller's flag: a return of 1 gives AfLogOut 2, and
            // any other return, such as 0, -1 or 3, gives 0.
            if (value == 1)
            {
                // Whatever the caller passed in AfLogOut is overwritten on every call.
                AfLogOut = 2;//2=疑似房颤
            }
            else
            {
                AfLogOut = 0;//0=非房颤
            }
            // Returns the raw native value, not the mapped flag, so callers can tell a 3 from a 0
            // even though both map to 0.
            return value;
        }

        #endregion
        #endregion

        #region C#模板判别接口

        #region 动态库接口定义
        //Windows动态库接口定义
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_TEMPLATE.dll", EntryPoint = "TemplateClassifyIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APITemplateClassifyIO(ref clsDECGTypeTemplateBeat TemplateBeatIn, byte[] TemplateNameOut);
        /// <summary>
        /// Template classification is also statically imported, so every instance shares one loaded
        /// module. This export returns a number and writes no name.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_TEMPLATE.dll", EntryPoint = "TemplateClassifyNOIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APITemplateClassifyNOIO(ref clsDECGTypeTemplateBeat TemplateBeatIn);
        /// <summary>
        /// Takes an array of beat records plus a count and writes one short code per beat into
        /// TemplateNameOut.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_TEMPLATE.dll", EntryPoint = "TemplateClassifyArrayIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int TemplateClassifyArrayIO(clsDECGTypeTemplateBeat[] BeatIn, int BeatLenIn, short[] TemplateNameOut);//数组接口

        //LINUX动态库接口定义
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_TEMPLATE.so", EntryPoint = "TemplateClassifyIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APITemplateClassifyIO_SO(ref clsDECGTypeTemplateBeat TemplateBeatIn, byte[] TemplateNameOut);
        /// <summary>
        /// Linux name-writing export; the byte buffer it fills is the same one the Windows branch
        /// fills.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_TEMPLATE.so", EntryPoint = "TemplateClassifyNOIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int APITemplateClassifyNOIO_SO(ref clsDECGTypeTemplateBeat TemplateBeatIn);
        /// <summary>
        /// Linux array export, with the same count and output contract.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_TEMPLATE.so", EntryPoint = "TemplateClassifyArrayIO", CallingConvention = CallingConvention.Cdecl)]
        static extern int TemplateClassifyArrayIO_SO(clsDECGTypeTemplateBeat[] BeatIn, int BeatLenIn, short[] TemplateNameOut);//数组接口

        #endregion

        #region 实现模板接口分类
        /// <summary>
        /// ID，BEAT，String
        /// </summary>
        /// <param name="TemplateBeatIn"></param>
        /// <returns></returns>
        public int DECGAnalysisFun_APITemplateNOIntIO(ref clsDECGTypeTemplateBeat TemplateBeatIn)
        {
            // Returns the native number unchanged; the record is passed by ref, so native changes
            // to it are visible to the caller.
            if (GetIsWindow())
            {
                return APITemplateClassifyNOIO(ref TemplateBeatIn);
            }
            else
            {
                return APITemplateClassifyNOIO_SO(ref TemplateBeatIn);
            }
        }

        /// <summary>
        /// String form of the single-beat call. TemplateNameOut is only assigned, so the value
        /// passed in is ignored.
        /// </summary>
        public void DECGAnalysisFun_APITemplateNOStringIO(ref clsDECGTypeTemplateBeat TemplateBeatIn, ref string TemplateNameOut)
        {

            // Delegates to the string-returning single-beat call, which gives the name without
            // the buffer's trailing NULs.
            TemplateNameOut = Get_TEMPLATE_TYPE_BEAT_Result(ref TemplateBeatIn);
        }


        /// <summary>
        /// 单拍判别，返回模板名称字符串
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public string Get_TEMPLATE_TYPE_BEAT_Result(ref clsDECGTypeTemplateBeat para)
        //一次一拍
        {
            // A zeroed 1000-byte buffer; the native side receives no size, so the name it writes
            // has to fit within it.
            byte[] TemplateNameOut = new byte[1000];
            // Same platform switch as the other template wrappers.
            if (GetIsWindow())
            {
                // The native return value is discarded; only the buffer contents are used.
                APITemplateClassifyIO(ref para, TemplateNameOut);
            }
            else
            {
                // Linux call, with the buffer and ref record passed the same way.
                APITemplateClassifyIO_SO(ref para, TemplateNameOut);
            }
            // ASCII decoding maps bytes above 127 to '?'. Only trailing zero bytes are trimmed, so
            // a 6-byte name followed by 994 zeros gives a 6-character string, and an untouched
            // buffer gives an empty one.
            return System.Text.Encoding.ASCII.GetString(TemplateNameOut).TrimEnd('\0');
        }

        /// <summary>
        /// 数组判别接口，返回手册定义接口
        /// </summary>
        /// <param name="TemplateBeatIn"></param>
        /// <param name="TemplateNameOut"></param>
        public void DECGAnalysisFun_APITemplateNOArrayIO(ref clsDECGTypeTemplateBeat[] TemplateBeatIn, ref short[] TemplateNameOut)
        {
            // The status from the array call is discarded; results reach the caller only through
            // the TemplateNameOut contents.
            Get_TEMPLATE_TYPE_BEAT_ResultArray(ref TemplateBeatIn, ref TemplateNameOut);
        }


        /// <summary>
        /// 数组接口
        /// </summary>
        /// <param name="paras"></param>
        /// <param name="TemplateNameOut"></param>
        /// <returns></returns>
        public int Get_TEMPLATE_TYPE_BEAT_ResultArray(ref clsDECGTypeTemplateBeat[] paras, ref short[] TemplateNameOut)
        {

            // Holds the native return, passed back unchanged.
            int TemplateNameOutTEM = 0;
            // The count comes from the array itself, so every element is classified. A null paras
            // throws NullReferenceException at GetLength before native code runs.
            if (GetIsWindow())
            {
                // GetLength(0) of a one-dimensional array is its Length; a 50-beat array sends 50,
                // and TemplateNameOut must have room for as many codes as native code writes.
                TemplateNameOutTEM = TemplateClassifyArrayIO(paras, paras.GetLength(0), TemplateNameOut);
            }
            else
            {
                // Linux call, given the same count taken from the array.
                TemplateNameOutTEM = TemplateClassifyArrayIO_SO(paras, paras.GetLength(0), TemplateNameOut);
            }
            // Whatever the native export returned, with no mapping.
            return TemplateNameOutTEM;
        }
        #endregion
        #endregion

        #region C#层心率变异接口

        #region 动态库接口定义
        // Windows动态库接口定义
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisMiniuteSet", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisMiniuteSet(int MiniuteIn);//设定心率计算周期10S
        /// <summary>
        /// These static HRV imports bind to the unnumbered library, not to the per-instance copy
        /// that the HRV delegates use. The setters return nothing, so they cannot report bad input.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisDAYSet", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisDAYSet(int DAYStartIn, int DAYEndIn);//设定白天黑夜
        /// <summary>
        /// The three arrays and RRArrayLengthIn are passed separately; the length is not checked
        /// against the arrays' sizes on this side.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisMain", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisMain(int[] RRArrayIn, int[] BeatLocationArrayIn, int[] BeatTypeArrayIn, int RRArrayLengthIn, int SamplingRateIn, int TimeStartIn, int TimeEndtIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisTimeFiveCountGet", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisTimeFiveCountGet();//获取时域5分钟计数
        /// <summary>
        /// Writes one time-domain record for the given index through the ref.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisTimeFiveGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisTimeFiveGET(int Miniute5IndexIn, ref clsDECGTypeHRVTimeParam DataOut);//时域5分钟结果排序获取
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisTimeDAY_NIGHT_ALLGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisTimeDAY_NIGHT_ALLGET(int TypeNameIn, ref clsDECGTypeHRVTimeParam DataOut);//TypeName =1：昼，2：夜，3：全天
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisTimeReportGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisTimeReportGET(ref clsDECGTypeHRVTimeResult DataOut);//获取昼夜全天结果
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisNonlinearityFiveCountGet", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisNonlinearityFiveCountGet();//获取非线性5分钟计数
        /// <summary>
        /// The extra TypeNNIn argument selects between two kinds of result; any value other than 1
        /// takes the second kind.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisNonlinearityFiveGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisNonlinearityFiveGET(int Miniute5IndexIn, int TypeNNIn, ref clsDECGTypeHRVNoninearityParam DataOut);//获取非线性5分钟数据，TypeNNIn=1代表有效心搏数N>=75，否则代表有效心搏数N<75
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisNonlinearityDAY_NIGHT_ALLGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisNonlinearityDAY_NIGHT_ALLGET(int TypeIn, int TypeNNIn, ref clsDECGTypeHRVNoninearityParam DataOut);//获取非线性昼夜全天数据，TypeIn=1为白天，2为夜间，3为全天
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisNonlinearityReportGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisNonlinearityReportGET(ref clsDECGTypeHRVNoninearityResult DataOut);//获取非线性全部结果    。结构体中REPORT数组中0=白天，1=黑夜，2=全天
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyFiveCountGet", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisFrequencyFiveCountGet();//获取5分钟计数
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyFiveParmGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyFiveParmGET(int Miniute5IndexIn, ref clsDECGTypeHRVFrequencyParam DataOut);//获取5分钟数据
        /// <summary>
        /// Returns the number of spectrum points stored for one index.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyFiveDataLengthGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisFrequencyFiveDataLengthGET(int Miniute5IndexIn);//获取5分钟功率谱数据长度
        /// <summary>
        /// Both double arrays are pinned and written in place, with no length given, so they must
        /// already hold as many points as native code writes.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyFiveDataXYGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyFiveDataXYGET(int Miniute5IndexIn, double[] DataXOut, double[] DataYOut);//获取5分钟功率谱XY坐标
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyFiveReportGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyFiveReportGET(int Miniute5IndexIn, ref clsDECGTypeHRVFrequencyResult DataOut);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET(int TypeIn, ref clsDECGTypeHRVFrequencyParam DataOut);//获取昼夜全天数据
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET(int TypeIn);//获取昼夜全天功率谱数据长度
        /// <summary>
        /// Same in-place XY contract as the per-index spectrum export, selected by TypeIn.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET(int TypeIn, double[] DataXOut, double[] DataYOut);//获取昼夜全天功率谱XY坐标
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET(int TypeIn, ref clsDECGTypeHRVFrequencyResult DataOut);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisTimeHOURCountGet", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisTimeHOURCountGet();//获取小时计数
        /// <summary>
        /// Returns an int for one hourly index; the meaning of that value is decided in native
        /// code.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisTimeHOURClockGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisTimeHOURClockGET(int HOURIndexIn);
        /// <summary>
        /// Fills a time-domain record for one hourly index and also returns an int status.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "HRVAnalysisTimeHOURGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisTimeHOURGET(int HOURIndexIn, ref clsDECGTypeHRVTimeParam DataOut);//获取小时数据
        /// <summary>
        /// Fills the whole report structure through a single ref in one call.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll", EntryPoint = "ReportAnalysisHRVGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int ReportAnalysisHRVGET(ref clsDECGTypeHRVReportParam dataout);//获取HRV REPORT全景数据

        // LINUX动态库接口定义
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisMiniuteSet", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisMiniuteSet_SO(int MiniuteIn);//设定心率计算周期10S
        /// <summary>
        /// Linux HRV imports mirror the Windows set export for export and bind to one shared .so,
        /// so on Linux all instances share HRV state.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisDAYSet", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisDAYSet_SO(int DAYStartIn, int DAYEndIn);//设定白天黑夜
        /// <summary>
        /// Same separately passed array length as the Windows main export.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisMain", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisMain_SO(int[] RRArrayIn, int[] BeatLocationArrayIn, int[] BeatTypeArrayIn, int RRArrayLengthIn, int SamplingRateIn, int TimeStartIn, int TimeEndtIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisTimeFiveCountGet", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisTimeFiveCountGet_SO();//获取时域5分钟计数
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisTimeFiveGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisTimeFiveGET_SO(int Miniute5IndexIn, ref clsDECGTypeHRVTimeParam DataOut);//时域5分钟结果排序获取
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisTimeDAY_NIGHT_ALLGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisTimeDAY_NIGHT_ALLGET_SO(int TypeNameIn, ref clsDECGTypeHRVTimeParam DataOut);//TypeName =1：昼，2：夜，3：全天
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisTimeReportGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisTimeReportGET_SO(ref clsDECGTypeHRVTimeResult DataOut);//获取昼夜全天结果
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisNonlinearityFiveCountGet", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisNonlinearityFiveCountGet_SO();//获取非线性5分钟计数
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisNonlinearityFiveGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisNonlinearityFiveGET_SO(int Miniute5IndexIn, int TypeNNIn, ref clsDECGTypeHRVNoninearityParam DataOut);//获取非线性5分钟数据，TypeNNIn=1代表有效心搏数N>=75，否则代表有效心搏数N<75
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisNonlinearityDAY_NIGHT_ALLGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisNonlinearityDAY_NIGHT_ALLGET_SO(int TypeIn, int TypeNNIn, ref clsDECGTypeHRVNoninearityParam DataOut);//获取非线性昼夜全天数据，TypeIn=1为白天，2为夜间，3为全天
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisNonlinearityReportGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisNonlinearityReportGET_SO(ref clsDECGTypeHRVNoninearityResult DataOut);//获取非线性全部结果    。结构体中REPORT数组中0=白天，1=黑夜，2=全天
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyFiveCountGet", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisFrequencyFiveCountGet_SO();//获取5分钟计数
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyFiveParmGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyFiveParmGET_SO(int Miniute5IndexIn, ref clsDECGTypeHRVFrequencyParam DataOut);//获取5分钟数据
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyFiveDataLengthGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisFrequencyFiveDataLengthGET_SO(int Miniute5IndexIn);//获取5分钟功率谱数据长度
        /// <summary>
        /// The caller sizes the XY arrays for the Linux export too.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyFiveDataXYGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyFiveDataXYGET_SO(int Miniute5IndexIn, double[] DataXOut, double[] DataYOut);//获取5分钟功率谱XY坐标
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyFiveReportGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyFiveReportGET_SO(int Miniute5IndexIn, ref clsDECGTypeHRVFrequencyResult DataOut);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_SO(int TypeIn, ref clsDECGTypeHRVFrequencyParam DataOut);//获取昼夜全天数据
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_SO(int TypeIn);//获取昼夜全天功率谱数据长度
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_SO(int TypeIn, double[] DataXOut, double[] DataYOut);//获取昼夜全天功率谱XY坐标
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET", CallingConvention = CallingConvention.Cdecl)]
        static extern void HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_SO(int TypeIn, ref clsDECGTypeHRVFrequencyResult DataOut);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisTimeHOURCountGet", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisTimeHOURCountGet_SO();//获取小时计数
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisTimeHOURClockGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisTimeHOURClockGET_SO(int HOURIndexIn);
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "HRVAnalysisTimeHOURGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int HRVAnalysisTimeHOURGET_SO(int HOURIndexIn, ref clsDECGTypeHRVTimeParam DataOut);//获取小时数据
        /// <summary>
        /// Linux report getter with the same single-ref contract.
        /// </summary>
        [DllImport("CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.so", EntryPoint = "ReportAnalysisHRVGET", CallingConvention = CallingConvention.Cdecl)]
        static extern int ReportAnalysisHRVGET_SO(ref clsDECGTypeHRVReportParam dataout);//获取HRV REPORT全景数据
        #endregion

        #region 加载函数申明
        //Windows
        private delegate void HRVAnalysisMiniuteSet_Dynamic(int MiniuteIn);//设定心率计算周期10S
        /// <summary>
        /// Each HRV delegate type mirrors its export; the GetAddress calls in InitDll_Hrv must use
        /// these exact types.
        /// </summary>
        private delegate void HRVAnalysisDAYSet_Dynamic(int DAYStartIn, int DAYEndIn);//设定白天黑夜
        /// <summary>
        /// Seven arguments in the same order as the export; passing them in a different order still
        /// compiles, but native code would receive the wrong values.
        /// </summary>
        private delegate int HRVAnalysisMain_Dynamic(int[] RRArrayIn, int[] BeatLocationArrayIn, int[] BeatTypeArrayIn, int RRArrayLengthIn, int SamplingRateIn, int TimeStartIn, int TimeEndtIn);
        private delegate int HRVAnalysisTimeFiveCountGet_Dynamic();//获取时域5分钟计数
        private delegate void HRVAnalysisTimeFiveGET_Dynamic(int Miniute5IndexIn, ref clsDECGTypeHRVTimeParam DataOut);
        private delegate void HRVAnalysisTimeDAY_NIGHT_ALLGET_Dynamic(int TypeNameIn, ref clsDECGTypeHRVTimeParam DataOut);//TypeName =1：昼，2：夜，3：全天
        private delegate void HRVAnalysisTimeReportGET_Dynamic(ref clsDECGTypeHRVTimeResult DataOut);//获取昼夜全天结果
        private delegate int HRVAnalysisNonlinearityFiveCountGet_Dynamic();//获取非线性5分钟计数
        private delegate void HRVAnalysisNonlinearityFiveGET_Dynamic(int Miniute5IndexIn, int TypeNNIn, ref clsDECGTypeHRVNoninearityParam DataOut);//TypeNNIn=1代表有效心搏数N>=75，否则代表有效心搏数N<75
        private delegate void HRVAnalysisNonlinearityDAY_NIGHT_ALLGET_Dynamic(int TypeIn, int TypeNNIn, ref clsDECGTypeHRVNoninearityParam DataOut);//获取非线性昼夜全天数据
        private delegate void HRVAnalysisNonlinearityReportGET_Dynamic(ref clsDECGTypeHRVNoninearityResult DataOut);
        private delegate int HRVAnalysisFrequencyFiveCountGet_Dynamic();//获取频域5分钟计数
        private delegate void HRVAnalysisFrequencyFiveParmGET_Dynamic(int Miniute5IndexIn, ref clsDECGTypeHRVFrequencyParam DataOut);//获取频域5分钟结果
        private delegate int HRVAnalysisFrequencyFiveDataLengthGET_Dynamic(int Miniute5IndexIn);//获取5分钟功率谱数据长度
        /// <summary>
        /// Arrays pass through the delegate as pinned pointers, just as with the static import.
        /// </summary>
        private delegate void HRVAnalysisFrequencyFiveDataXYGET_Dynamic(int Miniute5IndexIn, double[] DataXOut, double[] DataYOut);//获取5分钟功率谱XY坐标
        private delegate void HRVAnalysisFrequencyFiveReportGET_Dynamic(int Miniute5IndexIn, ref clsDECGTypeHRVFrequencyResult DataOut);
        private delegate void HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_Dynamic(int TypeIn, ref clsDECGTypeHRVFrequencyParam DataOut);//获取昼夜全天结果
        private delegate int HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_Dynamic(int TypeIn);//获取昼夜全天功率谱数据长度
        private delegate void HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_Dynamic(int TypeIn, double[] DataXOut, double[] DataYOut);//获取昼夜全天功率谱XY坐标
        private delegate void HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_Dynamic(int TypeIn, ref clsDECGTypeHRVFrequencyResult DataOut);
        private delegate int HRVAnalysisTimeHOURCountGet_Dynamic();
        private delegate int HRVAnalysisTimeHOURClockGET_Dynamic(int HOURIndexIn);
        private delegate int HRVAnalysisTimeHOURGET_Dynamic(int HOURIndexIn, ref clsDECGTypeHRVTimeParam DataOut);
        /// <summary>
        /// The last delegate type, bound by the last GetAddress call in InitDll_Hrv.
        /// </summary>
        private delegate int ReportAnalysisHRVGET_Dynamic(ref clsDECGTypeHRVReportParam dataout);//获取HRV REPORT全景数据
        #endregion

        #region 变量申明区域-NEW
        //------------------变量申明区域--BEGIN---------------------------//
        Test_Dll_Dyanimic_Windows.TestDLL_Dynamic_Func mydll_Hrv = new TestDLL_Dynamic_Func();
        //Window

        private bool isInit_Hrv = false;
        /// <summary>
        /// The HRV counter is separate from the beat counter, so an instance can hold beat copy 1
        /// and HRV copy 3 at the same time.
        /// </summary>
        private static int totalInstanceNum_Hrv = 0;
        /// <summary>
        /// This instance's HRV copy number, assigned in InitDll_Hrv.
        /// </summary>
        private int instanceNum_Hrv = 0;
        /// <summary>
        /// Source path for HRV copies, built once per instance like oldPath.
        /// </summary>
        private string oldPath_Hrv = AppDomain.CurrentDomain.BaseDirectory + "/" + "CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV" + ".dll";
        /// <summary>
        /// Null until InitDll_Hrv runs; FreeDll_Hrv then has nothing to delete.
        /// </summary>
        private string newPath_Hrv;

        /// <summary>
        /// All HRV delegate fields stay null until InitDll_Hrv binds them, and the HRV wrappers
        /// dereference them without a check.
        /// </summary>
        HRVAnalysisMiniuteSet_Dynamic myHRVAnalysisMiniuteSet_Dynamic;
        HRVAnalysisDAYSet_Dynamic myHRVAnalysisDAYSet_Dynamic;
        HRVAnalysisMain_Dynamic myHRVAnalysisMain_Dynamic;
        HRVAnalysisTimeFiveCountGet_Dynamic myHRVAnalysisTimeFiveCountGet_Dynamic;
        HRVAnalysisTimeFiveGET_Dynamic myHRVAnalysisTimeFiveGET_Dynamic;
        HRVAnalysisTimeDAY_NIGHT_ALLGET_Dynamic myHRVAnalysisTimeDAY_NIGHT_ALLGET_Dynamic;
        HRVAnalysisTimeReportGET_Dynamic myHRVAnalysisTimeReportGET_Dynamic;
        HRVAnalysisNonlinearityFiveCountGet_Dynamic myHRVAnalysisNonlinearityFiveCountGet_Dynamic;
        HRVAnalysisNonlinearityFiveGET_Dynamic myHRVAnalysisNonlinearityFiveGET_Dynamic;
        HRVAnalysisNonlinearityDAY_NIGHT_ALLGET_Dynamic myHRVAnalysisNonlinearityDAY_NIGHT_ALLGET_Dynamic;
        HRVAnalysisNonlinearityReportGET_Dynamic myHRVAnalysisNonlinearityReportGET_Dynamic;
        HRVAnalysisFrequencyFiveCountGet_Dynamic myHRVAnalysisFrequencyFiveCountGet_Dynamic;
        HRVAnalysisFrequencyFiveParmGET_Dynamic myHRVAnalysisFrequencyFiveParmGET_Dynamic;
        HRVAnalysisFrequencyFiveDataLengthGET_Dynamic myHRVAnalysisFrequencyFiveDataLengthGET_Dynamic;
        HRVAnalysisFrequencyFiveDataXYGET_Dynamic myHRVAnalysisFrequencyFiveDataXYGET_Dynamic;
        HRVAnalysisFrequencyFiveReportGET_Dynamic myHRVAnalysisFrequencyFiveReportGET_Dynamic;
        HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_Dynamic myHRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_Dynamic;
        HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_Dynamic myHRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_Dynamic;
        HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_Dynamic myHRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_Dynamic;
        HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_Dynamic myHRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_Dynamic;
        HRVAnalysisTimeHOURCountGet_Dynamic myHRVAnalysisTimeHOURCountGet_Dynamic;
        HRVAnalysisTimeHOURClockGET_Dynamic myHRVAnalysisTimeHOURClockGET_Dynamic;
        HRVAnalysisTimeHOURGET_Dynamic myHRVAnalysisTimeHOURGET_Dynamic;
        /// <summary>
        /// The last field bound; after it, every HRV wrapper has a target.
        /// </summary>
        ReportAnalysisHRVGET_Dynamic myReportAnalysisHRVGET_Dynamic;
        //------------------变量申明区域--END---------------------------//
        #endregion

        #region 函数实现-NEW
        public void FreeDll_Hrv()
        {
            // Unloads the HRV copy before deleting it, because a loaded file cannot be deleted on
            // Windows.
            mydll_Hrv.FreeDLL();
            //删除文件
            if (System.IO.File.Exists(newPath_Hrv))
            {
                // Only the numbered HRV copy is deleted, never the source file.
                System.IO.File.Delete(newPath_Hrv);
            }
            // The delegate fields are not cleared, so InitDll_Hrv must run again before any HRV
            // wrapper is used.
            isInit_Hrv = false;
        }


        /// <summary>
        /// Unlike the beat library, a single method does the whole HRV setup: it takes a number,
        /// copies, loads, binds all twenty-four delegates and sets the flag.
        /// </summary>
        public void InitDll_Hrv()
        {
            // A second call after a successful one does nothing until FreeDll_Hrv clears the flag.
            if (!isInit_Hrv)
            {
                // The first HRV init in the process gets 1; a re-init after FreeDll_Hrv gets the
                // next unused number.
                totalInstanceNum_Hrv++;
                // This instance records the number it took, which names its HRV copy.
                instanceNum_Hrv = totalInstanceNum_Hrv;
                //动态库重命名
                newPath_Hrv = oldPath_Hrv.Replace(".dll", instanceNum_Hrv.ToString() + ".dll");
                //将原动态库拷贝一份
                if (!System.IO.File.Exists(newPath_Hrv))
                {
                    // The copy is made only if the numbered file is missing; an existing file is
                    // loaded as it is.
                    System.IO.File.Copy(oldPath_Hrv, newPath_Hrv);
                }
                // Loading must come before the GetAddress calls below, which resolve exports in
                // this module.
                mydll_Hrv.LoadDLL(newPath_Hrv);
                // The export name string has to match the native symbol exactly, or no function is
                // found for the delegate.
                myHRVAnalysisMiniuteSet_Dynamic = (HRVAnalysisMiniuteSet_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisMiniuteSet", typeof(HRVAnalysisMiniuteSet_Dynamic));//设定心率计算周期10S 
                myHRVAnalysisDAYSet_Dynamic = (HRVAnalysisDAYSet_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisDAYSet", typeof(HRVAnalysisDAYSet_Dynamic));//设定白天黑夜 
                myHRVAnalysisMain_Dynamic = (HRVAnalysisMain_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisMain", typeof(HRVAnalysisMain_Dynamic));
                myHRVAnalysisTimeFiveCountGet_Dynamic = (HRVAnalysisTimeFiveCountGet_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisTimeFiveCountGet", typeof(HRVAnalysisTimeFiveCountGet_Dynamic));//获取时域5分钟计数 
                myHRVAnalysisTimeFiveGET_Dynamic = (HRVAnalysisTimeFiveGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisTimeFiveGET", typeof(HRVAnalysisTimeFiveGET_Dynamic));//时域5分钟结果排序获取 
                myHRVAnalysisTimeDAY_NIGHT_ALLGET_Dynamic = (HRVAnalysisTimeDAY_NIGHT_ALLGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisTimeDAY_NIGHT_ALLGET", typeof(HRVAnalysisTimeDAY_NIGHT_ALLGET_Dynamic));//TypeName =1：昼，2：夜，3：全天 
                myHRVAnalysisTimeReportGET_Dynamic = (HRVAnalysisTimeReportGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisTimeReportGET", typeof(HRVAnalysisTimeReportGET_Dynamic));//获取昼夜全天结果 
                myHRVAnalysisNonlinearityFiveCountGet_Dynamic = (HRVAnalysisNonlinearityFiveCountGet_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisNonlinearityFiveCountGet", typeof(HRVAnalysisNonlinearityFiveCountGet_Dynamic));//获取非线性5分钟计数 
                myHRVAnalysisNonlinearityFiveGET_Dynamic = (HRVAnalysisNonlinearityFiveGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisNonlinearityFiveGET", typeof(HRVAnalysisNonlinearityFiveGET_Dynamic));//获取非线性5分钟数据 
                myHRVAnalysisNonlinearityDAY_NIGHT_ALLGET_Dynamic = (HRVAnalysisNonlinearityDAY_NIGHT_ALLGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisNonlinearityDAY_NIGHT_ALLGET", typeof(HRVAnalysisNonlinearityDAY_NIGHT_ALLGET_Dynamic));//获取非线性昼夜全天数据 
                myHRVAnalysisNonlinearityReportGET_Dynamic = (HRVAnalysisNonlinearityReportGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisNonlinearityReportGET", typeof(HRVAnalysisNonlinearityReportGET_Dynamic));//获取非线性全部结果    。结构体中REPORT数组中0=白天，1=黑夜，2=全天 
                myHRVAnalysisFrequencyFiveCountGet_Dynamic = (HRVAnalysisFrequencyFiveCountGet_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyFiveCountGet", typeof(HRVAnalysisFrequencyFiveCountGet_Dynamic));//获取5分钟计数 
                myHRVAnalysisFrequencyFiveParmGET_Dynamic = (HRVAnalysisFrequencyFiveParmGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyFiveParmGET", typeof(HRVAnalysisFrequencyFiveParmGET_Dynamic));
                myHRVAnalysisFrequencyFiveDataLengthGET_Dynamic = (HRVAnalysisFrequencyFiveDataLengthGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyFiveDataLengthGET", typeof(HRVAnalysisFrequencyFiveDataLengthGET_Dynamic));
                myHRVAnalysisFrequencyFiveDataXYGET_Dynamic = (HRVAnalysisFrequencyFiveDataXYGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyFiveDataXYGET", typeof(HRVAnalysisFrequencyFiveDataXYGET_Dynamic));
                myHRVAnalysisFrequencyFiveReportGET_Dynamic = (HRVAnalysisFrequencyFiveReportGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyFiveReportGET", typeof(HRVAnalysisFrequencyFiveReportGET_Dynamic));
                myHRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_Dynamic = (HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET", typeof(HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_Dynamic));
                myHRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_Dynamic = (HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET", typeof(HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_Dynamic));
                myHRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_Dynamic = (HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET", typeof(HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_Dynamic));
                myHRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_Dynamic = (HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET", typeof(HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_Dynamic));
                myHRVAnalysisTimeHOURCountGet_Dynamic = (HRVAnalysisTimeHOURCountGet_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisTimeHOURCountGet", typeof(HRVAnalysisTimeHOURCountGet_Dynamic));
                myHRVAnalysisTimeHOURClockGET_Dynamic = (HRVAnalysisTimeHOURClockGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisTimeHOURClockGET", typeof(HRVAnalysisTimeHOURClockGET_Dynamic));
                myHRVAnalysisTimeHOURGET_Dynamic = (HRVAnalysisTimeHOURGET_Dynamic)mydll_Hrv.GetAddress("HRVAnalysisTimeHOURGET", typeof(HRVAnalysisTimeHOURGET_Dynamic));
                // The last HRV binding; the flag is set only after all of them.
                myReportAnalysisHRVGET_Dynamic = (ReportAnalysisHRVGET_Dynamic)mydll_Hrv.GetAddress("ReportAnalysisHRVGET", typeof(ReportAnalysisHRVGET_Dynamic));//获取HRV REPORT全景数据 
            }
            // Set outside the guard, so it is also set on a repeated call.
            isInit_Hrv = true;
        }

        #region 函数实现
        /// <summary>
        /// Passes the period setting straight to native code; it has no return, so nothing is
        /// checked.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisMiniuteSetIO(int MiniuteIn)
        {
            if (GetIsWindow())
            {
                // Goes to this instance's HRV copy, so the setting affects only this instance's
                // native state.
                myHRVAnalysisMiniuteSet_Dynamic(MiniuteIn);
            }
            else
            {
                HRVAnalysisMiniuteSet_SO(MiniuteIn);
            }
        }
        /// <summary>
        /// Forwards both bounds unchanged; their order and range are not checked here.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisDAYSetIO(int DAYStartIn, int DAYEndIn)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisDAYSet_Dynamic(DAYStartIn, DAYEndIn);
            }
            else
            {
                HRVAnalysisDAYSet_SO(DAYStartIn, DAYEndIn);
            }
        }
        /// <summary>
        /// Runs the main HRV analysis and returns the native status; the result getters below read
        /// state left by it in the same loaded module.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisMainIO(int[] RRArrayIn, int[] BeatLocationArrayIn, int[] BeatTypeArrayIn, int RRArrayLengthIn, int SamplingRateIn, int TimeStartIn, int TimeEndtIn)
        {
            if (GetIsWindow())
            {
                // The arrays go without copying; the length argument, not the arrays' sizes, tells
                // native code how many elements to read.
                return myHRVAnalysisMain_Dynamic(RRArrayIn, BeatLocationArrayIn, BeatTypeArrayIn, RRArrayLengthIn, SamplingRateIn, TimeStartIn, TimeEndtIn);
            }
            else
            {
                return HRVAnalysisMain_SO(RRArrayIn, BeatLocationArrayIn, BeatTypeArrayIn, RRArrayLengthIn, SamplingRateIn, TimeStartIn, TimeEndtIn);
            }
        }
        /// <summary>
        /// Returns the native count unchanged.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisTimeFiveCountGetIO()
        {
            if (GetIsWindow())
            {
                return myHRVAnalysisTimeFiveCountGet_Dynamic();
            }
            else
            {
                return HRVAnalysisTimeFiveCountGet_SO();
            }
        }

        /// <summary>
        /// Writes one time-domain record for the given index into DataOut; the index is not
        /// range-checked.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisTimeFiveGETIO(int Miniute5IndexIn, ref clsDECGTypeHRVTimeParam DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisTimeFiveGET_Dynamic(Miniute5IndexIn, ref DataOut);
            }
            else
            {

                HRVAnalysisTimeFiveGET_SO(Miniute5IndexIn, ref DataOut);
            }
        }

        /// <summary>
        /// TypeNameIn is passed through as it is, with no check against the listed values.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisTimeDAY_NIGHT_ALLGETIO(int TypeNameIn, ref clsDECGTypeHRVTimeParam DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisTimeDAY_NIGHT_ALLGET_Dynamic(TypeNameIn, ref DataOut);
            }
            else
            {
                HRVAnalysisTimeDAY_NIGHT_ALLGET_SO(TypeNameIn, ref DataOut);
            }
        }
        /// <summary>
        /// Fills the combined time-domain result through a single ref.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisTimeReportGETIO(ref clsDECGTypeHRVTimeResult DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisTimeReportGET_Dynamic(ref DataOut);
            }
            else
            {
                HRVAnalysisTimeReportGET_SO(ref DataOut);
            }
        }
        /// <summary>
        /// Returns the nonlinear count from the same native state.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisNonlinearityFiveCountGetIO()
        {
            if (GetIsWindow())
            {
                return myHRVAnalysisNonlinearityFiveCountGet_Dynamic();
            }
            else
            {
                return HRVAnalysisNonlinearityFiveCountGet_SO();
            }
        }
        /// <summary>
        /// Both selectors go to native code unchanged; DataOut receives the record.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisNonlinearityFiveGETIO(int Miniute5IndexIn, int TypeNNIn, ref clsDECGTypeHRVNoninearityParam DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisNonlinearityFiveGET_Dynamic(Miniute5IndexIn, TypeNNIn, ref DataOut);
            }
            else
            {
                HRVAnalysisNonlinearityFiveGET_SO(Miniute5IndexIn, TypeNNIn, ref DataOut);
            }
        }
        /// <summary>
        /// TypeIn and TypeNNIn are forwarded as given, with no validation on this side.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisNonlinearityDAY_NIGHT_ALLGETIO(int TypeIn, int TypeNNIn, ref clsDECGTypeHRVNoninearityParam DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisNonlinearityDAY_NIGHT_ALLGET_Dynamic(TypeIn, TypeNNIn, ref DataOut);
            }
            else
            {
                HRVAnalysisNonlinearityDAY_NIGHT_ALLGET_SO(TypeIn, TypeNNIn, ref DataOut);
            }
        }

        /// <summary>
        /// Fills the full nonlinear result structure in one call.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisNonlinearityReportGETIO(ref clsDECGTypeHRVNoninearityResult DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisNonlinearityReportGET_Dynamic(ref DataOut);
            }
            else
            {
                HRVAnalysisNonlinearityReportGET_SO(ref DataOut);
            }
        }

        /// <summary>
        /// Returns the frequency-domain count unchanged.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisFrequencyFiveCountGetIO()
        {
            if (GetIsWindow())
            {
                return myHRVAnalysisFrequencyFiveCountGet_Dynamic();
            }
            else
            {
                return HRVAnalysisFrequencyFiveCountGet_SO();
            }
        }
        /// <summary>
        /// Writes the frequency parameters for one index through the ref.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisFrequencyFiveParmGETIO(int Miniute5IndexIn, ref clsDECGTypeHRVFrequencyParam DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisFrequencyFiveParmGET_Dynamic(Miniute5IndexIn, ref DataOut);
            }
            else
            {
                HRVAnalysisFrequencyFiveParmGET_SO(Miniute5IndexIn, ref DataOut);
            }
        }
        /// <summary>
        /// The returned length is the one to use when allocating the XY arrays for the same index.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisFrequencyFiveDataLengthGETIO(int Miniute5IndexIn)
        {
            if (GetIsWindow())
            {
                return myHRVAnalysisFrequencyFiveDataLengthGET_Dynamic(Miniute5IndexIn);
            }
            else
            {
                return HRVAnalysisFrequencyFiveDataLengthGET_SO(Miniute5IndexIn);
            }
        }
        /// <summary>
        /// The arrays are filled in place; undersized arrays are not detected here.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisFrequencyFiveDataXYGETIO(int Miniute5IndexIn, double[] DataXOut, double[] DataYOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisFrequencyFiveDataXYGET_Dynamic(Miniute5IndexIn, DataXOut, DataYOut);
            }
            else
            {
                HRVAnalysisFrequencyFiveDataXYGET_SO(Miniute5IndexIn, DataXOut, DataYOut);
            }
        }
        /// <summary>
        /// Fills the frequency result for one index through DataOut.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisFrequencyFiveReportGETIO(int Miniute5IndexIn, ref clsDECGTypeHRVFrequencyResult DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisFrequencyFiveReportGET_Dynamic(Miniute5IndexIn, ref DataOut);
            }
            else
            {
                HRVAnalysisFrequencyFiveReportGET_SO(Miniute5IndexIn, ref DataOut);
            }
        }
        /// <summary>
        /// Writes frequency parameters for the period that TypeIn selects.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLParmGETIO(int TypeIn, ref clsDECGTypeHRVFrequencyParam DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_Dynamic(TypeIn, ref DataOut);
            }
            else
            {
                HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET_SO(TypeIn, ref DataOut);
            }
        }
        /// <summary>
        /// Returns the point count for the TypeIn selection, for sizing the arrays of the next
        /// call.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGETIO(int TypeIn)
        {
            if (GetIsWindow())
            {
                return myHRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_Dynamic(TypeIn);
            }
            else
            {
                return HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET_SO(TypeIn);
            }
        }
        /// <summary>
        /// Same in-place array contract as the per-index XY wrapper.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGETIO(int TypeIn, double[] DataXOut, double[] DataYOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_Dynamic(TypeIn, DataXOut, DataYOut);
            }
            else
            {
                HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET_SO(TypeIn, DataXOut, DataYOut);
            }
        }
        /// <summary>
        /// Fills the frequency result for the TypeIn selection.
        /// </summary>
        public void DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLReportGETIO(int TypeIn, ref clsDECGTypeHRVFrequencyResult DataOut)
        {
            if (GetIsWindow())
            {
                myHRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_Dynamic(TypeIn, ref DataOut);
            }
            else
            {
                HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET_SO(TypeIn, ref DataOut);
            }
        }

        /// <summary>
        /// Returns the hourly count from native state.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisTimeHOURCountGetIO()
        {
            if (GetIsWindow())
            {
                return myHRVAnalysisTimeHOURCountGet_Dynamic();
            }
            else
            {
                return HRVAnalysisTimeHOURCountGet_SO();
            }
        }
        /// <summary>
        /// Forwards the hourly index and returns the native int unchanged.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisTimeHOURClockGETIO(int HOURIndexIn)
        {
            if (GetIsWindow())
            {
                return myHRVAnalysisTimeHOURClockGET_Dynamic(HOURIndexIn);
            }
            else
            {
                return HRVAnalysisTimeHOURClockGET_SO(HOURIndexIn);
            }
        }

        /// <summary>
        /// Fills an hourly record and returns the native status.
        /// </summary>
        public int DECGAnalysisFun_HRVAnalysisTimeHOURGETIO(int HOURIndexIn, ref clsDECGTypeHRVTimeParam DataOut)
        {
            if (GetIsWindow())
            {
                return myHRVAnalysisTimeHOURGET_Dynamic(HOURIndexIn, ref DataOut);
            }
            else
            {
                return HRVAnalysisTimeHOURGET_SO(HOURIndexIn, ref DataOut);
            }
        }
        /// <summary>
        /// Fills the whole HRV report through one ref and returns the native status.
        /// </summary>
        public int DECGAnalysisFun_ReportAnalysisHRVGETIO(ref clsDECGTypeHRVReportParam dataout)
        {
            if (GetIsWindow())
            {
                return myReportAnalysisHRVGET_Dynamic(ref dataout);
            }
            else
            {
                return ReportAnalysisHRVGET_SO(ref dataout);
            }
        }
        #endregion


        #endregion
        #endregion
        #region 调库是不是Windows
        /// <summary>
        /// Every wrapper in this class branches on this value; as written it returns true, so the
        /// delegate or Windows import branch is taken on every platform.
        /// </summary>
        public bool GetIsWindow()
        {
            //--------------此处代码用来判断是否是在windows系统上调用接口
            return true;
        }
        #endregion
        #region DLL初始化变量
        //DLL初始化变量

        public void LayerAlgorithmInterfacet_DECGLayerRecodeWorkMainInit()
        {
            //开始申请
            LayerAlgorithmInterfacet_objDECGLayerRecodeWorkMain = new clsDECGLayerRecodeWorkMain();
            // Replaces the instance created by the field initializer with a new one, then
            // initialises it, so state held by the earlier object is dropped.
            LayerAlgorithmInterfacet_objDECGLayerRecodeWorkMain.LayerRecodeWork_DECGMainInit();
        }

        /// <summary>
        ///  层算法接口初始化
        /// </summary>
        public void LayerAlgorithmWorkInterfacet_DECGMainInit()
        {
            //解析模式初始化
            LayerAlgorithmInterfacet_DECGLayerRecodeWorkMainInit();
        }
        /// <summary>
        /// Created once at construction, and replaced each time the init method above runs.
        /// </summary>
        clsDECGLayerRecodeWorkMain LayerAlgorithmInterfacet_objDECGLayerRecodeWorkMain = new clsDECGLayerRecodeWorkMain();
        #endregion
    }
}
