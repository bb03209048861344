using System.Collections.Generic;

/// <summary>
/// The general data of each dragon subtype, read from the subtype's prefab at my kingdom the first
/// time it is asked for.
/// </summary>
public class DragonAssetsAtMyKingdom
{
	private DragonLoaderAtMyKingdom loader = new DragonLoaderAtMyKingdom();
	private Dictionary<DragonSubtype, DragonGeneralData> generalDatas = new Dictionary<DragonSubtype, DragonGeneralData>();

	public DragonGeneralData GetDragonGeneralData(DragonSubtype subtype)
	{
		DragonGeneralData generalData;
		if (!generalDatas.TryGetValue(subtype, out generalData))
		{
			generalData = loader.LoadDragonPrefab(subtype).GeneralDataPrefab;
			generalDatas.Add(subtype, generalData);
		}
		return generalData;
	}
}
