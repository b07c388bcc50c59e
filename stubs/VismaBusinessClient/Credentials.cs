// Stands in for Visma.BusinessServices.Client.Credentials of the Visma Business Services client:
// the site, user and password a client signs in to the host with.
using System.ServiceModel.Description;

namespace Visma.BusinessServices.Client
{
	public class Credentials
	{
		public Credentials(string siteId, string userName, string password)
		{
			UserName = userName;
			Password = password;
		}

		public string UserName { get; }

		public string Password { get; }

		/// <summary>
		/// Puts the user and password on a client's credentials.
		/// </summary>
		public void Apply(ClientCredentials clientCredentials)
		{
			clientCredentials.UserName.UserName = UserName;
			clientCredentials.UserName.Password = Password;
		}
	}
}
