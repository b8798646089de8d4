/*
 * Loads one native library, resolves one export, and calls it either through a delegate from
 * GetAddress or through Invoke. Invoke emits a throwaway static method whose IL pushes each
 * argument, then the stored function address as a constant, and does an unmanaged calli. The
 * handle and address fields are shared state: LoadDLL and then GetAddress must run before Invoke,
 * and FreeDLL clears both.
 */
using System;
using System.Reflection.Emit;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Test_Dll_Dyanimic_Windows
{
    class TestDLL_Dynamic_Func
    {
        #region 定义调用参数方式
        /// <summary>
        /// Values start at 1, so an unset ModePass (0) reaches the default case in Invoke and
        /// throws.
        /// </summary>
        public enum ModePass
        {
            ByValue = 1,
            ByRef   = 2
        }
        #endregion

        #region 动态调用 dll 里面的函数

        /// <summary>
        /// Both fields keep only the latest handle and function address; a new LoadDLL frees the
        /// library it replaces, and a new GetAddress call replaces the address.
        /// </summary>
        private IntPtr hModule;          // 模块句柄
        private IntPtr farProc;          // 函数地址
        private delegate void Test();

        public bool LoadDLL(string DllPath)
        {
            FreeDLL();
            hModule = CDynamicLoadHelper.LoadLibrary(DllPath);
            if (IntPtr.Zero == hModule)
            {
                return false;
            }

            return true;
        }

        public void FreeDLL()
        {
            // Both are reset, so a second FreeDLL frees nothing and Invoke refuses to call.
            if (IntPtr.Zero != hModule)
            {
                CDynamicLoadHelper.FreeLibrary(hModule);
                hModule = IntPtr.Zero;
                farProc = IntPtr.Zero;
            }
        }

        /// <summary>
        /// The delegate type must match the native signature. The address is stored even when the
        /// lookup fails, so a failed lookup also makes Invoke throw.
        /// </summary>
        public Delegate GetAddress(String functionname, Type t) 
        {
            farProc = CDynamicLoadHelper.GetProcAddress(hModule, functionname);
            if (farProc == IntPtr.Zero) return null;
            else return Marshal.GetDelegateForFunctionPointer(farProc, t);
        }

        /// <summary>
        /// 动态调用动态链接库中的指定函数
        /// </summary>
        /// <param name="ObjArray_Parameter">传递到函数的参数</param>
        /// <param name="TypeArray_ParameterType">函数参数的类型数组</param>
        /// <param name="ModePassArray_Parameter">函数参数的传递方式数组</param>
        /// <param name="Type_Return">函数返回值的类型</param>
        /// <returns>函数调用返回的返回值，若为Void 类型，则返回 null</returns>
        public object Invoke( object[] ObjArray_Parameter , Type[] TypeArray_ParameterType , ModePass[] ModePassArray_Parameter , Type Type_Return)
        {
            if (hModule == IntPtr.Zero) throw new Exception(" 函数库模块的句柄为空 , 请确保已进行 LoadDll 操作 !");
            if (farProc == IntPtr.Zero) throw new Exception(" 函数指针为空 , 请确保已进行 LoadFun 操作 !");

            // The loop below emits one load per value, so the value count decides how many
            // arguments reach the call.
            if (ObjArray_Parameter.Length != ModePassArray_Parameter.Length) throw new Exception(" 参数个数及其传递方式的个数不匹配 .");

            AssemblyName myAssemblyName          = new AssemblyName();
            myAssemblyName.Name                              = "InvokeFun";
            // Each Invoke builds a new dynamic assembly, module and MyFun method, so nothing is
            // cached between calls.
            AssemblyBuilder    myAssemblyBuilder = System.AppDomain.CurrentDomain.DefineDynamicAssembly( myAssemblyName , AssemblyBuilderAccess.Run);
            ModuleBuilder      myModule          = myAssemblyBuilder.DefineDynamicModule("InvokeDll");
            MethodBuilder      mb                = myModule.DefineGlobalMethod( "MyFun" , MethodAttributes.Public | MethodAttributes.Static , Type_Return , TypeArray_ParameterType);
            ILGenerator        generator         = mb.GetILGenerator();


            for (int i=0 ; i<ObjArray_Parameter.Length ; i++)
            {
                switch (ModePassArray_Parameter[i])
                {
                    case ModePass.ByValue :
                        generator.Emit(OpCodes.Ldarg , i);
                        break;
                    case ModePass.ByRef :
                        // Ldarga passes a pointer to argument slot i instead of its value.
                        generator.Emit(OpCodes.Ldarga , i);
                        break;
                    default :
                        throw new Exception(" 第 " + (i + 1).ToString() + " 个参数没有给定正确的传递方式 .");
                }
            }

            // In a 64-bit process IntPtr.Size is 8, so the address is loaded with Ldc_I8. In a
            // 32-bit process it is 4, and Ldc_I4 takes ToInt32. The address is baked into the IL
            // as a constant.
            if (IntPtr.Size == 4)
            {
                generator.Emit(OpCodes.Ldc_I4 , farProc.ToInt32());
            }
            else if(IntPtr.Size == 8)
            {
                generator.Emit(OpCodes.Ldc_I8 , farProc.ToInt64());
            }
            else
            {
                throw new PlatformNotSupportedException();
            }

            // calli takes the address from the top of the stack and the arguments beneath it, and
            // uses Type_Return and the parameter types as the call signature.
            generator.EmitCalli(OpCodes.Calli , CallingConvention.StdCall , Type_Return , TypeArray_ParameterType);

            generator.Emit( OpCodes.Ret);

            // The global method only becomes callable after CreateGlobalFunctions, which must come
            // before GetMethod.
            myModule.CreateGlobalFunctions();
            MethodInfo method = myModule.GetMethod("MyFun");

            // Reflection boxes the result; a void native function yields null.
            return method.Invoke(null , ObjArray_Parameter);

        }
        #endregion
    }
}
