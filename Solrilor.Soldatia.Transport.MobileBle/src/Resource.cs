namespace Solrilor.Soldatia.Transport.MobileBle;
	
#nullable disable
public partial class Resource : _Microsoft.Android.Resource.Designer.Resource
{
}
#nullable restore
