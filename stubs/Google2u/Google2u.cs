// Stand-in for the Google2u runtime: the marker interfaces its generated table classes implement.
namespace Google2u
{
    public interface IGoogle2uRow { }
    public interface IGoogle2uDB { }
}
