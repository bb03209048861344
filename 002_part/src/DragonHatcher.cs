/*
 * Decides what dragon comes out of an egg and registers it. SetUp records the nest and egg type.
 * Hatch resets the previous result, rolls a subtype and a family, asks the kingdom to create the
 * dragon, and queues a hatch transaction. Roll can be overridden by the serialized debug fields in
 * debug builds, or by the tutorial's fixed dragon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Read-only result of one hatch: the egg type, the family and the subtype, any of which can be
/// Invalid.
/// </summary>
public class HatcherData{
    DragonType type;
    DragonFamily family;
    DragonSubtype subtype;

    public HatcherData(DragonType type, DragonFamily family, DragonSubtype subtype){
        this.type = type;
        this.family = family;
        this.subtype = subtype;
    }

    public DragonType Type {
        get { return type; }
    }

    public DragonFamily Family {
        get { return family; }
    }

    public DragonSubtype Subtype {
        get { return subtype; }
    }

}

[Serializable]
public class DragonHatcher{
    string nestId;
    DragonSubtype dragonSubType;
    DragonType eggType;
    DragonFamily family;

    // For debug
    [SerializeField] DragonSubtype debugDragonSubtype = DragonSubtype.Invalid;
    [SerializeField] DragonFamily debugDragonFamily = DragonFamily.Invalid;
    [SerializeField] DragonType debugDragonType = DragonType.Invalid;

    List<DragonSubtype> ExistentDragonsSubTypeInTown = new List<DragonSubtype>();
    List<DragonSubtype> InexistentDragonsSubTypeInTown = new List<DragonSubtype>();

    MyKingdomManagerBase MyKingdom{
        get{
            return MyKingdomManagerBase.Instance;
        }
    }

    public void SetUp (string nestId, DragonType eggType){
        this.nestId = nestId;
        this.eggType = eggType;
    }

    /// <summary>
    /// Creation only happens when a subtype was rolled. Otherwise dragonId stays empty but the
    /// hatch is still reported and the raid selection is still attempted. An Invalid or None egg
    /// type skips rolling and returns Invalid subtype and family.
    /// </summary>
    public HatcherData Hatch(HatchType hatchType){
        dragonSubType = DragonSubtype.Invalid;
        family = DragonFamily.Invalid;

        if(eggType != DragonType.Invalid && eggType != DragonType.None){
            Roll(hatchType);
            string dragonId = string.Empty;

            if(dragonSubType != DragonSubtype.Invalid){
                MyKingdom.OnCreatedDragon(dragonSubType, eggType, family, out dragonId);
            }
            OnCreatedDragon(dragonId);
        }
        HatcherData dragonData = new HatcherData(eggType, family, dragonSubType);
        return dragonData;
    }

    void OnCreatedDragon(string dragonId){
        ReportHatch(dragonId);
        MyKingdom.TrySelectDragonForRaid(dragonId);
    }

    /// <summary>
    /// Sorts each given subtype by whether any owned dragon has it. The two lists are fields that
    /// are not cleared here, so results build up across calls.
    /// </summary>
    void SeparateExistentInexistentDragonsInTown(List<DragonSubtype> dragonsSubType){
        List<DragonLoadingData> myDragons = MyKingdom.DragonInstanceDescriptions.Datas;
        for (int i = 0; i < dragonsSubType.Count; i++){
            bool isInDataBase = false;
            for (int j = 0; j < myDragons.Count; j++){
                if(dragonsSubType[i] == myDragons[j].Subtype){
                    isInDataBase = true;
                }
            }
            if(isInDataBase){
                ExistentDragonsSubTypeInTown.Add(dragonsSubType[i]);
            }
            else{
                InexistentDragonsSubTypeInTown.Add(dragonsSubType[i]);
            }
        }
    }

    /// <summary>
    /// The debug override applies only in debug builds with all three debug fields set, and it
    /// replaces the egg type as well.
    /// </summary>
    void Roll(HatchType hatchType){
        //Debug of hatching dragons
        if( Debug.isDebugBuild && 
            debugDragonSubtype != DragonSubtype.Invalid && 
            debugDragonFamily != DragonFamily.Invalid && 
            debugDragonType != DragonType.Invalid
        ){
            dragonSubType = debugDragonSubtype;
            family = debugDragonFamily;
            eggType = debugDragonType;
        }
        else{// Release

            if(hatchType == HatchType.TutorialOneType){
                dragonSubType = TutorialInformation.Instance.InitialDragonSubType;
                family = TutorialInformation.Instance.InitialDragonFamily;
                // A tutorial hatch returns before RollFamily, keeping the tutorial's family.
                return;
            }
            
            var dragons = MyKingdom.DragonDatasForTransactions.GetSubtypesWithType(eggType);
            if(dragons.Count > 0){
                // The subtype is chosen uniformly among those of the egg type. If there are none,
                // it stays Invalid.
                dragonSubType = dragons[UnityEngine.Random.Range(0,dragons.Count)];
            }

            RollFamily(hatchType);
        }
    }

    void RollFamily(HatchType hatchType){
        // The roll draws from 0 to numFamilies * 100 - 1 (the upper bound is exclusive) and
        // divides by 100. With numFamilies = 4, 0..399 gives 0..3, each with 100 values, so
        // numFamilies is one fewer than the number of DragonFamily values.
        int numFamilies = Enum.GetValues(typeof(DragonFamily)).Length-1;
        family = (DragonFamily)(UnityEngine.Random.Range(0, numFamilies * 100) / 100);

        if(hatchType == HatchType.TutorialExlude && family == TutorialInformation.Instance.InitialDragonFamily){
            // Moves to the next family, wrapping around. With numFamilies = 4 and family 3, the
            // result is 0.
            family = (DragonFamily)( ((int)family+1 >= numFamilies) ? 0 : (int)family+1) ;
        }
    }

    void ReportHatch(string dragonId){
        HatchTransaction hatchTransaction = new HatchTransaction(nestId, dragonSubType, dragonId, eggType, family);
        Locator.Transactions.EnqueueTransaction(hatchTransaction);
        // The report is forced right after queuing, so the hatch is sent at once.
        Locator.Transactions.ForceTransactionReport ();
    }

}
