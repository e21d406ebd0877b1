using Todolist.Commons;

namespace Todolist.Models
{
    /// <summary>
    /// Setters here raise no change notice, so bound views will not refresh when these values
    /// change.
    /// </summary>
    public class PublicModel : Todolist.Commons.BindableBase
    {
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private bool _boolData;
        public bool BoolData
        {
            get { return _boolData; }
            set { _boolData = value; }
        }

        private string _stringData;
        public string StringData
        {
            get { return _stringData; }
            set { _stringData  = value; }
        }


    }
}
