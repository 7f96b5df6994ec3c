namespace ELRETRA.DeviceConnector.Mobile;
public partial class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant
{
}
