/*
 * A guest user's profile that starts with Id 1, empty names, email and phone, both flags off, and
 * AdvancedNotificationDays at 90 until set.
 */
namespace DorsaTra.AlexMobile
{
	public class GuestUserData
	{
		public int Id { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Email { get; set; }
		public string Phone { get; set; }
		public bool AddComment { get; set; }
		public bool ReceiveAdvancedNotification { get; set; }
		public int AdvancedNotificationDays { get; set; }

		public GuestUserData()
		{
			Id = 1;
			FirstName = "";
			LastName = "";
			Email = "";
			Phone = "";
			AddComment = false;
			ReceiveAdvancedNotification = false;
			AdvancedNotificationDays = 90;
		}
	}
}
