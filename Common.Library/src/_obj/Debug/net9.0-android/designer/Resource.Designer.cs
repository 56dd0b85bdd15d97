#pragma warning disable 1591

namespace Common.Library {
	
	
	// Metadata.xml XPath class reference: path="/resources"
	public class Resource : _Microsoft.Android.Resource.Designer.Resource {
	}
}
#pragma warning restore 1591
