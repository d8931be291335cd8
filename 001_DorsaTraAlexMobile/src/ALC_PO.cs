using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// Purchase order record; the fields marked custom are filled for display only.
	/// </summary>
	public class ALC_PO
	{ 
		public string id {get; set;}
		public string Account {get; set;}
		public string CreatedBy {get; set;}
		public string Department {get; set;} //custom field for display
		public string EndDate {get; set;} //custom field for display
		public string LastModifiedBy {get; set;}
		public string PO {get; set;} //custom field for display
		public string PONumber {get; set;}
		public string Site {get; set;}
	}

}
