// Stand-in for the Android workload's generated _Microsoft.Android.Resource.Designer.ResourceConstant, the base of an
// app's Resource class (ELRETRA.DeviceConnector.Mobile's Resource.cs); no Android resources here.
namespace _Microsoft.Android.Resource.Designer;

public partial class ResourceConstant
{
}
