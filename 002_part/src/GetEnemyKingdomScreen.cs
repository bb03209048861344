/*
 * Requests an enemy kingdom through EnemyKingdomService as soon as the screen starts and, on
 * success, passes the result to LevelLoader to load the enemy town.
 */
using UnityEngine;

public class GetEnemyKingdomScreen : MonoBehaviour
{
	void Start() 
	{
		this.StartEnemyKingdomService();
    }

	public void StartEnemyKingdomService()
	{
		EnemyKingdomService kingdomService = new EnemyKingdomService();
		kingdomService.SucceededEvent += this.LoadEnemyKingdom;
		kingdomService.FailedEvent += this.UnregisterEvents;
		kingdomService.StartService(this);
	}

	private void LoadEnemyKingdom(ServiceBase service)
	{
		this.UnregisterEvents(service);
		EnemyKingdomService kingdomService = (EnemyKingdomService)service;

		// The service's user data is copied into a new DragonEnemyUserDataManager, then passed on
		// with the kingdom data, the player's own resources and the chest.
		DragonEnemyUserDataManager enemyUserData = new DragonEnemyUserDataManager();
		enemyUserData.CopyDataFrom(kingdomService.EnemyUserData);

		LevelLoader.Instance.LoadEnemyTownAfterGettingInfo(enemyUserData, kingdomService.EnemyKingdomData, kingdomService.MyTownResources, kingdomService.Chest);
	}

	private void UnregisterEvents(ServiceBase service)
	{
		service.SucceededEvent -= this.UnregisterEvents;
		service.FailedEvent -= this.UnregisterEvents;
	}
}
