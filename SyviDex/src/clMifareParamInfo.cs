/*
 * Holds one Mifare parameter as typed values, with ParamIndex as an int and LastExecute as a
 * DateTime, whereas clMifareParamFile keeps those same columns as text.
 */
using System;

namespace SyviDex
{
    public class clMifareParamInfo
    {
        private string _ParamName;
        private string _RWCommand;
        private int _ParamIndex;
        private string _ParamData;
        private DateTime _LastExecute;

        public string ParamName { get => _ParamName; set => _ParamName = value; }
        public string RWCommand { get => _RWCommand; set => _RWCommand = value; }
        public int ParamIndex { get => _ParamIndex; set => _ParamIndex = value; }
        public string ParamData { get => _ParamData; set => _ParamData = value; }
        public DateTime LastExecute { get => _LastExecute; set => _LastExecute = value; }
    }
}
