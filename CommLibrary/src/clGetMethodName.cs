/*
 * Reports the caller's method name or declaring type by reading the call stack.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace CommLibrary
{
    public static class clGetMethodName
    {        
            /// <summary> 
            /// 取得現正被呼叫的方法 
            /// </summary> 
            /// <returns></returns> 
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static String GetCurrentMethod()
            {
                var st = new StackTrace();
                // Frame 0 is this method and frame 1 its caller; NoInlining keeps this method's
                // own frame on the stack so index 1 still names the caller.
                var sf = st.GetFrame(1);

                return sf.GetMethod().Name;
            }

            /// <summary>
            /// 取得現正被呼叫的方法所屬的類別型態 
            /// </summary>
            /// <returns></returns>
            public static Type GetType()
            {
                var st = new StackTrace();

                // Returns null when there is no caller frame to read; otherwise frame 1 gives the
                // calling method's declaring type.
                if (st.FrameCount < 2)
                    return null;

                var frame = st.GetFrame(1);
                return frame.GetMethod().DeclaringType;
            }     
    }
}
