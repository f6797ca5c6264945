/*
 * Holds a time entry's ID and display name. ToString returns only the name, so a list control
 * showing these objects displays the name while Timeid keeps the ID. With the parameterless
 * constructor, both fields stay null until set.
 */
namespace LanmeLor
{
    class TimeSelect
    {
        
        string _timeid;
        string _timename;

        public string Timeid
        {
            get
            {
                return _timeid;
            }

            set
            {
                _timeid = value;
            }
        }

        public string Timename
        {
            get
            {
                return _timename;
            }

            set
            {
                _timename = value;
            }
        }
        public TimeSelect()
        {

        }
        public TimeSelect(string TimeId, string TimeName)
        {
            this._timeid = TimeId;
            this._timename = TimeName;
        }

        public override string ToString()
        {
            return _timename;
        }
    }
}
