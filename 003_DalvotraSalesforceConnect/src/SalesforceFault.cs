/*
 * Holds a fault's code, message and hasFault flag. Reading detail creates an empty
 * InvalidSObjectFault when none is set, so detail never returns null.
 */
namespace Dalvotra.SalesforceConnect
{
	public class SalesforceFault
	{
		public string faultCode { get; set; }
		public string faultMessage { get; set; }
		public InvalidSObjectFault _detail;
		public bool hasFault = false;
		public InvalidSObjectFault detail {
			get {
				if (_detail == null) {
					_detail = new InvalidSObjectFault();
				}
				return _detail;
			}
			set {
				_detail = value;
			}
		}
	}
}
