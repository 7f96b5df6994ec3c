// Stand-in for the Android workload's generated _Microsoft.Android.Resource.Designer.Resource (no Android resources here).
namespace _Microsoft.Android.Resource.Designer;

public partial class Resource
{
}
