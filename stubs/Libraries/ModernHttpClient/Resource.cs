// Stand-in for ModernHttpClient's generated resource class, which the app's Resource.UpdateIdValues() fills.
namespace ModernHttpClient
{
    public partial class Resource
    {
        public partial class String
        {
            public static int library_name;
        }
    }
}
