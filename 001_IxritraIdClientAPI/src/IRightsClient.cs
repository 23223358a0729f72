using System;
using System.Collections.Generic;
using System.Collections;

namespace Ixritra.Id.Client.API
{
    public enum NotificationClassType { None, My, Corporate, Support };

    public interface IRightsClient: IBaseClient, IDisposable
    {
        int GetRemainingAccountRightConstraint(SessionToken sessionId,
            string productName, string rightName);

        bool IncrementAccountRightConstraint(SessionToken sessionId,
            string productName, string rightName);

        RightsMessage GetRightsAndExpiry(SessionToken sessionId, 
			string productName);

        string[] GetRights(SessionToken sessionId, 
			string productName);

        string[] GetRights(SessionToken sessionId,
            IList<string> productNames);

        /// <summary>
		/// Gets the entitlement for a product for a machine running that product.
		/// </summary>
		/// <returns>The entitlement.</returns>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="productName">Product name.</param>
		/// <param name="productVersion">Product version.</param>
		/// <param name="machineId">Machine identifier.</param>
		EntitlementMessage GetEntitlement(SessionToken sessionId,
			string productName, string productVersion, string machineId);

		/// <summary>
		/// This should be run at startup of the product to make the assumption 
		/// that this is the prodct last started as active. Use this when you 
		/// need to see if the n-th instance of the product is still the latest.
		/// </summary>
		/// <returns>The as current instance.</returns>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="productCode">Product code.</param>
		/// <param name="computerId">Computer identifier.</param>
		string RegisterAsCurrentInstance(SessionToken sessionId, 
			string productCode, string computerId);

		/// <summary>
		/// Checks the last instance of the product registred as current (with 
		/// RegisterAsCurrentInstance).
		/// </summary>
		/// <returns><c>true</c>, if if current instance of the product was checked, <c>false</c> otherwise.</returns>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="productCode">Product code.</param>
		/// <param name="computerId">Computer identifier.</param>
		/// <param name="entitlementSession">Entitlement session.</param>
		bool CheckIfStillCurrent(SessionToken sessionId, 
			string productCode, string computerId,
			string entitlementSession);
    }
}
