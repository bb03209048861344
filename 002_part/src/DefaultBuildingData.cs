/*
 * Serializable holder for the default data of resource container, resource producer and gnome
 * chalet buildings.
 */
using UnityEngine;
using System;

[Serializable]
public class DefaultBuildingData
{
	public ResourceContainerDataContainer resourceContainerBuilding;

	public ResourceProducerDataContainer resourceProducerBuilding;

	public GnomeChaletDataContainer gnomeChalet;
	
}
