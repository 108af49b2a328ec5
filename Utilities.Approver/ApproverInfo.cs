/*
 * Plain data holder whose properties read and write their fields unchecked.
 */
namespace Utilities.Approver
{
	public class ApproverInfo
	{
		/// <summary>
		/// Empty defaults make unset reads return "" rather than null, though setters still accept
		/// null.
		/// </summary>
		private string  approverName="";
		private string  approverEmail="";
		public string ApproverName
		{
			get
			{
				return approverName;
			}
			set
			{
				approverName=value;
			}
		}
		public string ApproverEmail
		{
			get
			{
				return approverEmail;
			}
			set
			{
				approverEmail=value;
			}
		}
	}
}
