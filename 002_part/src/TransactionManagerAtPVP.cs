using UnityEngine;

/// <summary>
/// The <see cref="TransactionManager"/> at the PVP.
/// </summary>
public class TransactionManagerAtPVP : TransactionManager
{
	
	/// <summary>
	/// Activity is not checked during PVP, and transactions go to the raid report service.
	/// </summary>
	protected override bool ShouldCheckActivity 
	{
		get { return false; }
	}
	
	protected override ReportTransactionsService GetReportTransactionsService()
	{
		return new EnemyKingdomReportTransactionsService();
	}
}
