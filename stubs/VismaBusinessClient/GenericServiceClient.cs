// Stands in for the WCF proxy of the Visma Business generic service (Visma.BusinessServices.Generic.GenericServiceClient).
// Instead of calling the host over the network it carries requests out on the in-memory host, VismaBusinessHost.
using System;
using System.ServiceModel.Description;
using Visma.BusinessServices.Client;
using Visma.BusinessServices.Wrapper;

namespace Visma.BusinessServices.Generic
{
	public class GenericServiceClient
	{
		private bool closed;

		public ClientCredentials ClientCredentials { get; } = new ClientCredentials();

		/// <summary>
		/// The name of the company the host serves.
		/// </summary>
		public string GetCompanyName()
		{
			ThrowIfClosed();
			return VismaBusinessHost.CompanyName;
		}

		public void Close()
		{
			closed = true;
		}

		internal ResponseReader Execute(RequestBuilder request)
		{
			ThrowIfClosed();
			return VismaBusinessHost.Execute(request.Operations);
		}

		private void ThrowIfClosed()
		{
			if (closed)
				throw new ObjectDisposedException(nameof(GenericServiceClient));
		}
	}
}
