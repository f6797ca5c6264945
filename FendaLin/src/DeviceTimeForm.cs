/*
 * Reads and sets a device's clock and reads its record totals from a form, talking to the device
 * through a communication channel. Each action calls setDeviceComm, opens a channel to the address
 * in clDeviceInfo, stores the handle there, sends one command through lnkComm.doUniCommnad into a
 * zeroed 256-byte response buffer, decodes the reply with obj510 or objUni, shows the outcome with
 * CommMsg.Myinformation and closes the channel. Setting the time is followed by a read-back, so
 * the message shows what the device reports after the write. Localized texts come from
 * HDLanguageResource, whose table is reloaded from the Forms/UI resource before several actions.
 */
using System;
using System.Windows.Forms;
using EvbeVex;
using SDKLibrary;
using static SDKLibrary.UniCommandList;
using CommLibrary;
using MultiLanguage;
using ClassLibraryGroup;
using ClassLibraryGroup.TreeNodes;
using SDKLibrary.CommunicateTools;

namespace FendaLin
{
    public partial class DeviceTimeForm : ClassLibraryGroup.Forms.frmTemplate
    {
        /// <summary>
        /// Does nothing without a loaded device profile; otherwise encodes inDateTime with
        /// doCMD_SET_DATETIME_2002 and sends it with a length of 7.
        /// </summary>
        private void SetTime(DateTime inDateTime)
        {
            if (_DeviceProfile == null) return;
            MultiLanguage.HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            byte[] response = new byte[256];
            CommMsg.FillMemory(response, response.Length, 0);
            setDeviceComm();
            int lenReq = 0;
            int err = -1;
            byte[] dat = new byte[10];
            int nStatus = -1;
            uint hCh = 0;
            nStatus = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref hCh);

            // doUniCommnad receives clDeviceInfo rather than hCh, so the new handle is copied onto
            // it first.
            clDeviceInfo.CommHandle = hCh;

            dat = obj510.doCMD_SET_DATETIME_2002(inDateTime);

            nStatus = lnkComm.doUniCommnad(clDeviceInfo, Cmd.SET_DATETIME, dat, 7,
                                        response, ref lenReq, ref err);
            string strDate = "";
            DateTime nowDate =new DateTime();
            if (nStatus == 0)
            {
                // The buffer is reused as a one-byte payload of zero for GET_DATETIME.
                dat[0] = 0x00;
                nStatus = lnkComm.doUniCommnad(clDeviceInfo, Cmd.GET_DATETIME, dat, 1,
                                            response, ref lenReq, ref err);
                obj510.doGET_DATETIME2003(response, ref nowDate, ref err);

                // Left-pads to two digits by prefixing "0" and keeping the last two characters:
                // month 3 gives "03" and then "03", while month 12 gives "012" and then "12".
                string lMonth = "0" + nowDate.Month.ToString();
                lMonth = lMonth.Substring(lMonth.Length - 2, 2);
                string lDay = "0" + nowDate.Day.ToString();
                lDay = lDay.Substring(lDay.Length - 2, 2);

                // Builds yyyy/MM/dd followed by " HH:mm:ss" from ToString. The hour uses the
                // 24-hour clock.
                strDate = nowDate.Year.ToString() + "/" + lMonth + "/" + lDay + "" + nowDate.ToString(" HH:mm:ss");
                CommMsg.Myinformation(string.Format("{0}\n{1}", HDLanguageResource.GetControlText(this.Name,
                            "uc68E002", "Set Time OK"), strDate));
            }
            else
                CommMsg.Myinformation(string.Format("{0}, {1}",
                    HDLanguageResource.GetControlText(this.Name, "uc68E001", "Error Code of Set Time"), nStatus.ToString()));


            // Reached on both the success and the error branch, so the channel opened above is
            // released either way.
            lnkComm.doCloseChannel(hCh);
        }

        /// <summary>
        /// Takes the time from clGetDateTime.doGet, given the value clGetDeviceAdjustHour.doGetHour
        /// returns for the profile's Objid, and writes it to the device through SetTime.
        /// </summary>
        private void btnPcDateTime_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null) return;
            DateTime nowDate = clGetDateTime.doGet(clGetDeviceAdjustHour.doGetHour(_DeviceProfile.DeviceProfile.Objid));
            SetTime(nowDate);
        }

        /// <summary>
        /// Matches only the ASCII digits 0-9 across the whole string. Because of the * quantifier,
        /// an empty string returns true, while "12a" returns false.
        /// </summary>
        public bool IsNumber(string strNum)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strNum, @"^[0-9]*$");
        }

        private void btnDateTime_Click(object sender, EventArgs e)
        {
            if (_DeviceProfile == null) return;
            MultiLanguage.HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            byte[] response = new byte[256];
            CommMsg.FillMemory(response, response.Length, 0);
            int lenReq = 0;
            int err = -1;
      
            setDeviceComm();
            byte[] dat = new byte[10];
            int nStatus = -1;
            uint hCh = 0;
     
            nStatus = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref hCh);

            clDeviceInfo.CommHandle = hCh;

            // dat is freshly allocated and therefore all zero, so the one-byte payload is 0x00,
            // the same as the read-back in SetTime.
            nStatus = lnkComm.doUniCommnad(clDeviceInfo, Cmd.GET_DATETIME, dat, 1,
                                        response, ref lenReq, ref err);
            if (nStatus == 0)
            {
                DateTime nowDate = new DateTime();
                // Decodes the reply into nowDate. On failure, the message shows nStatus, not err.
                obj510.doGET_DATETIME2003(response, ref nowDate, ref err);

                string lMonth = "0" + nowDate.Month.ToString();
                lMonth = lMonth.Substring(lMonth.Length - 2, 2);
                string lDay = "0" + nowDate.Day.ToString();
                lDay = lDay.Substring(lDay.Length - 2, 2);

                string strDate = nowDate.Year.ToString() + "/" + lMonth + "/" + lDay + "" + nowDate.ToString(" HH:mm:ss");

                CommMsg.Myinformation(string.Format("{0}\n{1}", HDLanguageResource.GetControlText(this.Name,
                             "RAC007", "Get Time OK"), strDate));
            }
            else
            {
                CommMsg.Myinformation(string.Format("{0}, {1}",
                    HDLanguageResource.GetControlText(this.Name, "RAC008", "Error Code of Get Time"), nStatus.ToString()));
            }

            lnkComm.doCloseChannel(hCh);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the localized text table whenever the tab changes, so later lookups use the
            // Forms/UI resource.
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            byte[] response = new byte[256];
            CommMsg.FillMemory(response, response.Length, 0);
            int lenReq = 0;
            int err = -1;

            setDeviceComm();
            byte[] dat = new byte[10];
            int nStatus = -1;
            uint hCh = 0;

            nStatus = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref hCh);

            clDeviceInfo.CommHandle = hCh;

            nStatus = lnkComm.doUniCommnad(clDeviceInfo, Cmd.GET_TOTAL, dat, 1,
                                        response, ref lenReq, ref err);
            if (nStatus == 0)
            {
                int lVersion = 0;
                int lRecordCounter = 0;

                // Decodes the GET_TOTAL reply into a version number and a record count.
                objUni.doGET_TOTAL2200(response, ref lVersion, ref lRecordCounter, ref err);
                // The resource text is used as a format string, with {0} receiving the version and
                // {1} the record count.
                string strFormat = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RACVersion2");
                CommMsg.Myinformation(string.Format(strFormat, lVersion.ToString(), lRecordCounter.ToString()));
            }
            else
            {
                CommMsg.Myinformation(string.Format("{0}, {1}",
                    HDLanguageResource.GetControlText(this.Name, "RAC008", "Error Code of Get Time"), nStatus.ToString()));
            }

            lnkComm.doCloseChannel(hCh);
        }

        /// <summary>
        /// Fills each of the two combo boxes with two localized entries, but only while it is
        /// empty, so repeated calls do not add duplicates. Keys f96019 and f96020 both fall back to
        /// "INOUT".
        /// </summary>
        private void doloadcomb()
        {
            if (uni2107_21.Items.Count == 0)
            {
                uni2107_21.Items.Clear();
                uni2107_21.Items.Add(HDLanguageResource.GetControlText(this.Name, "f96019", "INOUT"));
                uni2107_21.Items.Add(HDLanguageResource.GetControlText(this.Name, "f96020", "INOUT"));
            }
            if (uni2107_22.Items.Count == 0)
            {
                uni2107_22.Items.Clear();
                uni2107_22.Items.Add(HDLanguageResource.GetControlText(this.Name, "f96019", "INOUT"));
                uni2107_22.Items.Add(HDLanguageResource.GetControlText(this.Name, "f96020", "INOUT"));
            }
        }
        /// <summary>
        /// Disposes the designer's components container only when called with disposing true, then
        /// lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
