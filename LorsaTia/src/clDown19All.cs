/*
 * Groups download and clear operations for RAC controller families, each tied to a comma-separated
 * list of device type names, and every method returns false. The 940 methods reject a type not
 * found in their list, then the clear method initializes the device through CRAC960_DLL.Init. Log
 * and card-update events are declared for subscribers.
 */
using SDKLibrary;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;

namespace LorsaTia
{
    public class clDown19All
    {


        public delegate void AppLogCallback(string loginfo);


        public event AppLogCallback onLog;



        /// <summary>
        /// Handlers receive the NormalCard whose update succeeded; the failure delegate below has
        /// the same shape.
        /// </summary>
        public delegate void updatestatusOK(NormalCard nCard);

        //局卡更新信息

        public event updatestatusOK updateOK;


        public delegate void updatestatusFail(NormalCard nCard );

        //局卡更新信息

        public event updatestatusFail updateFail;

        //RAC940下载

        public Boolean doDown940(string sDeviceType,int iNodeNo,UInt32 racHandle)
        {
            Boolean outblnb = false;

            string sTypelist = @"RAC-940PE,RAC-940PM";  //可使用的类型
            // IndexOf is a substring search, so a fragment such as "940PM" also passes the check.
            if (sTypelist.IndexOf(sDeviceType) < 0) return outblnb;

            return outblnb;
        }

        public Boolean doClear940(string sDeviceType, int iNodeNo, UInt32 racHandle)
        {
            Boolean outblnb = false;
            String sTypelist = @"RAC-940PE,RAC-940PM";  //可使用的类型
            if (sTypelist.IndexOf(sDeviceType) < 0) return outblnb;

            // 20000 fits in Int16, whose maximum is 32767.
            Int16 iBaudRate = 20000;
            int iRet = 0;
            // Passes node number, mode value 4, the handle, baud rate and agent code.
            iRet = SDKLibrary.CommunicateTools.CRAC960_DLL.Init(iNodeNo, 4, racHandle, iBaudRate, CommLibrary.clHamsInfo.cAgentCode);

            return outblnb;
        }
        public Boolean doDown960()
        {
            Boolean outblnb = false;
            String deviceType = "RAC-960PE,RAC-960PM,RAC-970PE,RAC-970PM,RAC-971PE,RAC-971PM,RAC-960PMD,RAC-970PMD,RAC-960PME";
            return outblnb;
        }

        public Boolean doDown960f()
        {
            Boolean outblnb = false;
            string deviceType = "RAC-960PEF,RAC-960PMF,RAC-970PEF,RAC-970PMF,RAC-971PEF,RAC-971PMF,RAC-970PMDF";
            return outblnb;
        }

        public Boolean doDown960fv()
        {
            Boolean outblnb = false;
            string deviceType = "RAC-852PEFV,RAC-852PMFV,RAC-820PMFV";
            return outblnb;
        }

        public Boolean doClear960()
        {
            Boolean outblnb = false;
            return outblnb;
        }

    }
}
