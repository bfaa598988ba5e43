// Stand-in for aos.apib.BaseList (the list type of the PDT/JACK data model): a plain Java list of model entities.
namespace aos.apib
{
    [System.Serializable]
    public class BaseList : java.util.ArrayList
    {
        public BaseList() { }
    }
}
