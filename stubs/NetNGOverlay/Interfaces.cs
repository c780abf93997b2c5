// Stand-in for the Sidexis NG overlay interop assembly NetNGOverlay: the interfaces of the host's
// exam data objects as 063's SidexisInterface calls them (members used only).
namespace NetNGOverlay
{
    public interface IExam
    {
        object ActiveImage { get; }
    }

    public interface IImage
    {
        object Composites { get; }
    }

    public interface IComposites
    {
        int Count { get; }
        object this[int index] { get; }
    }

    public interface IComposite
    {
        string get_Prop(string name);
        object Components { get; }
    }

    public interface IComponents
    {
        int Count { get; }
        object this[int index] { get; }
    }

    public interface IComponent
    {
        string get_Prop(string name);
        object get_BLOB(int index);
        object BLOBs { get; }
    }

    public interface BLOBs
    {
        int Count { get; }
    }

    public interface BLOB
    {
        void GetData(ref object data);
    }
}
