using UnityEngine;

/// <summary>
/// Default version of <see cref="TransactionManager"/>.
/// </summary>
public class DefaultTransactionManager : TransactionManager
{
	
	/// <summary>
	/// Own-kingdom transactions check activity, unlike the PVP manager.
	/// </summary>
	protected override bool ShouldCheckActivity 
	{
		get { return true; }
	}
	
	protected override ReportTransactionsService GetReportTransactionsService()
	{
		return new DefaultReportTransactionService();
	}
}
