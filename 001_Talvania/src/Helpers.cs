/*
 * Static helpers with no state of their own, grouped by use: platform and ID checks, Hashtable
 * lookups that fall back to a typed default, enum parsing, easing, particle cleanup, reading
 * DataSource attributes, signed angles between vectors, and walks over a transform hierarchy. Some
 * helpers read game singletons (BuildConfig, TownManager, MyTownManager, GlobalParams, UIManager),
 * so those must exist before these helpers are called. The time helpers work in whole seconds
 * since the Unix epoch.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public class Helpers
{
	public static bool IsOnMobilePlatform
	{
		get{ return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;}
	}
	
	public static bool IsValidUserId(string id)
	{
		// A null id also yields false; string's != operator accepts null, so testing it last does
		// not throw.
		return id != string.Empty && id != "-1" && id != null;
	}
		
	public static string GetBundleVersion ()
	{
        return "v" + BuildConfig.Instance.Version;
	}

    public static string NameOf(Action callback)
    {
        // Returns the name of the method the delegate points to, not the name of the variable that
        // holds it.
        return callback.Method.Name;
    }

    /// <summary>
    /// The default value has two jobs: it is the fallback and it gives the expected type. It must
    /// be non-null whenever the key holds a non-null value, because its type is read at that point.
    /// </summary>
    public static object GetHashtableValue(Hashtable table, string key, object defaultValue, bool isNullable = false)
    {
        if(table == null)
        {
            Debug.LogWarning("Hashtable is null. Returning the given default value:" + defaultValue);
            return defaultValue;        
        }
        
        if (table.ContainsKey(key)) 
        { 
            // A key that is present but holds null gives null when isNullable is set, and the
            // default value otherwise.
            if (table[key] == null)
            {
                if(isNullable)
                {
                    return null;
                }
                else
                {
                    return defaultValue;
                }
            }
            // The types must match exactly, with no conversion. For example, a stored 5L read with
            // default 0 compares Int64 to Int32, logs a warning and returns 0.
            if(table[key].GetType() == defaultValue.GetType())
            {
                return table[key];
            }
            else
            {
                Debug.LogWarning("The received value is not of the expected type.\nReceived Type: " + table[key].GetType() +
                                "\nExpected Type: " + defaultValue.GetType() + "\nValue: " + table[key]
                                + ".\nHashtable Key: " + key + "\nReturning the given default value:" + defaultValue);
                return defaultValue; 
            }
        }
        else
        {
            Debug.LogWarning("Key '" + key + "' does not exist in the given Hashtable. Returning the given default value:" 
                + defaultValue);
            return defaultValue;
        }
    }

    public static object GetEnumMemberFromName(Type enumType, string name)
    {
        // IsDefined matches a string name exactly, so only exact names reach Parse. An unknown
        // name returns null instead of throwing.
        if(Enum.IsDefined(enumType, name))
        {
            return Enum.Parse(enumType, name, true);
        }
        else
        {
            return null;
        }
    }
    
    public static float GetEasedOutPct(float originalPct, float easeOutExponent)
    {
        // Ease-out curve. With pct 0.5 and exponent 2 the result is 1 - 0.5² = 0.75. Exponent 1
        // leaves pct unchanged, and pct 0 and 1 map to themselves.
        return 1 - Mathf.Pow(1 - originalPct, easeOutExponent);
    }
    
    /// <summary>
    /// Waits the particles duration to autodestroy them
    /// </summary>
    public static void DestroyParticlesAfterFinished(ParticleSystem particles)
    {
        // Destroys the whole GameObject that owns the particles, not just the component, after the
        // estimated duration.
        UnityEngine.Object.Destroy(particles.gameObject, GetAproxParticleSystemDuration(particles));
    }
    
    /// <summary>
    /// Gets an aprox of the particleSystem duration
    /// </summary>
    public static float GetAproxParticleSystemDuration(ParticleSystem particles)
    {
        // Adds a one-second margin after the last particle's lifetime. For example, duration 2 and
        // startLifetime 1.5 give 4.5 seconds.
        return particles.duration + particles.startLifetime + 1;
    }
    
    /// <summary>
    /// Gets the default value from the given field.
    /// </summary>
    /// <returns>The data source default value.</returns>
    public static object GetDataSourceDefaultValue(FieldInfo field)
    {
        // Inherited attributes are searched too. The first DataSourceAttribute found supplies the
        // default; if none is found, a warning is logged and null is returned.
        object[] atts = field.GetCustomAttributes(typeof(DataSourceAttribute), true);
        if(atts.Length > 0)
        {
            foreach(object att in atts)
            {
                if(att is DataSourceAttribute)
                {
                    return ((DataSourceAttribute)att).defaultValue;
                }
            }
        }
        
        Debug.LogWarning("Field " + field.Name + " has not the DataSource attribute");
        return null;
    }
    
    /// <summary>
    /// Gets the angle between two vectors using its projection in the X-Y plane.
    /// The angle increases clockwise
    /// </summary>
    public static float GetAngleBetweenVectorsXYPlane(Vector3 fromDir, Vector3 toDir)
    {
        // Vector3.Angle gives an unsigned 0–180 value measured on the full 3D vectors; only the
        // sign comes from the z of the cross product. For example, (1,0,0) to (0,1,0) gives cross
        // (0,0,1), so the result is -90.
        float angle = Vector3.Angle(fromDir, toDir);
        
        Vector3 cross = Vector3.Cross(fromDir, toDir);
        if(cross.z > 0)
        {
            angle = -angle;
        }
        return angle;
    }
    
    /// <summary>
    /// Gets the angle between two vectors using its projection in the X-Z plane.
    /// The angle increases clockwise
    /// </summary>
    public static float GetAngleBetweenVectorsXZPlane(Vector3 fromDir, Vector3 toDir)
    {
        // The sign comes from the y of the cross product. For example, (1,0,0) to (0,0,1) gives
        // cross (0,-1,0), so y is negative and the result stays +90.
        float angle = Vector3.Angle(fromDir, toDir);
        
        Vector3 cross = Vector3.Cross(fromDir, toDir);
        if(cross.y > 0)
        {
            angle = -angle;
        }
        return angle;
    }
    
    /// <summary>
    /// Fills the building operation conditions checker with the building information
    /// that is shared by all the conditions
    /// </summary>
    public static void FillBuildingOperationConditions(ref BuildingOperationConditions conditions, 
                                int costResourceType, int costAmount)
    {
        // The resource amounts are always written. The builder counts are only written when
        // MyTownManager exists; otherwise they keep whatever the caller's struct held.
        conditions.playerResourceAmount = TownManager.Instance.MyTownResources.GetAmount(costResourceType);
        conditions.costResourceAmount = costAmount;
		if(MyTownManager.Instance != null)
		{
        	conditions.numberOfBuildingsUnderConstruction = MyTownManager.Instance.BuildersManager.NumberOfBusyBuilders;
        	conditions.numberOfBuilders = MyTownManager.Instance.BuildersManager.NumberOfBuilders;
		}
    }
	
	/// <summary>
	/// Gets a component in the transform or in its parents
	/// </summary>
	public static Component GetComponentInParents(Transform transform, Type type)
	{
		// Checks the transform itself before climbing to its parents, and returns null once the
		// root is passed without a match.
		Component retorno = transform.GetComponent(type);
		if(retorno != null)
		{
			return retorno;
		}
		else if(transform.parent != null)
		{
			return GetComponentInParents(transform.parent, type);
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Change layer to the gameobject and all its children
	/// </summary>
	public static void SetLayerRecursively(GameObject parent, int newLayer)
	{
		if(parent == null)
		{
			return;
		}
		
		// Sets the layer before visiting the children, so the walk covers the whole subtree
		// depth-first.
		parent.layer = newLayer;
		
		foreach (Transform child in parent.transform)
		{
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}
	
	public static Vector3 GetMaxMeshSizeRecursively(GameObject parent)
	{
		// Starts from zero, so the result is at least zero on each axis.
		return GetMaxMeshSizeRecursively(parent, Vector3.zero);
	}
	
	public static Vector3 GetMaxMeshSizeRecursively(GameObject parent, Vector3 maxMeshSize)
	{
		if(parent == null)
		{
			return Vector3.zero;
		}
		
		MeshFilter mf = parent.GetComponent(typeof(MeshFilter)) as MeshFilter;
		if(mf != null)
		{
			Mesh mesh = mf.sharedMesh;
			if(mesh != null)
			{
				Bounds b = mesh.bounds;
				// Takes the maximum per axis, in the mesh's own local space with transform scale
				// ignored. For example, sizes (2,1,1) and (1,3,1) give (2,3,1).
				maxMeshSize = Vector3.Max(b.size, maxMeshSize);
			}
		}
		
		foreach (Transform child in parent.transform)
		{
			// Threads the running maximum through each child so that every descendant's mesh
			// counts.
			maxMeshSize = GetMaxMeshSizeRecursively(child.gameObject, maxMeshSize);
		}
		
		return maxMeshSize;
	}
    
    /// <summary>
    /// Gets unique timestamp in the form Year Month Day Hour Minute Second Millisecon
    /// </summary>
    public static string GetTimestamp(DateTime dateTime)
    {
        // Produces an 18-digit string whose last four digits are ten-thousandths of a second.
        return dateTime.ToString("yyyyMMddHHmmssffff");
    }
	
	/// <summary>
	/// Determines if is a builder building from its subtype
	/// </summary>
	public static bool IsABuilderBuilding(int buildingSubtype)
	{
		return buildingSubtype == GlobalParams.Instance.GameInfo.GetBuilderBuildingSubtype();
	}

    public static bool HasUITouched
    {
        get
        {
            // Returns false when no UIManager exists.
            if(UIManager.instance != null)
            {
                return UIManager.instance.DidAnyPointerHitUI();
            }
            return false;
        }
    }

    public static int GetCurrentTimeStamp()
    {
        // Seconds since the Unix epoch in UTC; the cast to int drops the fractional seconds.
        TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1);
        return (int)t.TotalSeconds;
    }

    public static int GetDateInUnixTimeStamp(int value)
    {
        // Treats value as a number of seconds before now. For example, 60 gives the timestamp of
        // one minute ago.
        return GetCurrentTimeStamp() - value;
    }
}
