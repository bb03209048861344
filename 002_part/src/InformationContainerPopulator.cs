/*
 * Fills the fields of IContainer objects by reflection from a live Hashtable keyed by field name
 * and an optional simulated container, choosing each field's source from its DataSourceAttribute.
 * Populate gathers fields from the whole class chain and sends each through CheckField:
 * ExtractData reads both candidate values, then SetValues branches into nested containers (a
 * recursive Populate), lists (TryPopulateList) or plain values (SetFieldData). Every step returns
 * a bool, and the first false stops the walk; most failures also send a message through
 * ErrorPopulateDelegate. OnDataPopulated runs on a container only after all of its fields have
 * succeeded, so nested containers finish before their parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Talvania.Utils;
using UnityEngine; // at the moment only to know if it is a dev build

public class InformationContainerPopulator
{
    /// <summary>
    /// Propagate error to the previous JSON error catch part
    /// </summary>
    public Action<string> ErrorPopulateDelegate;
    
    public const string TALVANIA_ID_KEY = "brainzid";
    
    #region Try Populate
    /// <summary>
    /// Fills the fresh list according to the field's attribute: Simulate copies the simulated list,
    /// Backend converts the live ArrayList, and any other source type returns true and leaves the
    /// list empty. The element type is read from the first generic argument, so the field must be a
    /// generic list type.
    /// </summary>
    private bool TryPopulateList(
        IContainer container,
        IList collection,
        ArrayList liveValue,
        IList simulatedValue,
        FieldInfo field,
        bool isOptional
    )
    {
        var dataSourceType = GetFieldDataSource(field).dataSourceType;
        var listType = field.FieldType.GetGenericArguments()[0];
        Logger.Log("InformationContainerPopulator Field: " + field.Name + " (" + field.FieldType +") dataSourceType: " + dataSourceType, DebugLogType.FINANCIAL);

        switch (dataSourceType)
        {
            case DataSourceType.Simulate:
                return TryPopulateSimulateList(collection, simulatedValue, listType);
            case DataSourceType.Backend:
                return CheckBackendList(container, collection, liveValue, simulatedValue, field, isOptional, listType, dataSourceType);
            default:
                return true;

        }
    }
    /// <summary>
    /// A null live list is an error only for a required field. An optional one returns true, so
    /// TrySetListValues still stores the empty list it created and replaces the field's previous
    /// value.
    /// </summary>
    private bool CheckBackendList(IContainer container, IList collection, ArrayList liveValue, IList simulatedValue,
            FieldInfo field, bool isOptional, Type listType,
            DataSourceType dataSourceType)
    {
        if (liveValue == null)
        {
            if (!isOptional)
            {
                OnErrorBackendList(field, dataSourceType, container);
                return false;
            }

            return true;
        }

        return TryPopulateBackendList(container, collection, liveValue, simulatedValue, listType);
    }

    private void OnErrorBackendList(FieldInfo field, DataSourceType dataSourceType, IContainer container)
    {
        string message = "the required value for list " + field.Name + " is null on " + container + ". Data Source: " + dataSourceType;
        OnError(message);
    }

    /// <summary>
    /// Container element types are built and populated one element at a time; any other element
    /// type is converted value by value.
    /// </summary>
    private bool TryPopulateBackendList(IContainer container, IList collection, ArrayList liveValue, IList simulatedValue, Type listType)
    {
        if (typeof (IContainer).IsAssignableFrom(listType))
        {
            return TryPopulateBackendListFromContainer(collection, liveValue, simulatedValue, listType);
        }

        return TryPopulateBackendListFromUnknow(container, collection, liveValue, listType);
    }

    /// <summary>
    /// Enum elements are looked up by name from the string in the live list. Other elements go
    /// through Convert.ChangeType, so a live "12" for an int list adds 12, while "abc" throws a
    /// FormatException that is reported and makes the method return false.
    /// </summary>
    private bool TryPopulateBackendListFromUnknow(IContainer container, IList collection, ArrayList liveValue, Type listType)
    {
        for (var index = 0; index < liveValue.Count; index++)
        {
            if (listType.IsEnum)
            {
                collection.Add(Helpers.GetEnumMemberFromName(listType, (string) liveValue[index]));
            }
            else
            {
                try
                {
                    collection.Add(Convert.ChangeType(liveValue[index], listType));
                }
                catch (Exception e)
                {
                    OnErrorPopulateBackendListFromUnknow(container, e.ToString(), listType, liveValue);
                    return false;
                }
            }
        }

        return true;
    }

    private void OnErrorPopulateBackendListFromUnknow(IContainer container, string error, Type listType, ArrayList liveValue)
    {
        string message = "Error try populate value " + liveValue + " with type " + listType + " on " + container +
                         " error " + error;
        OnError(message);
    }

    /// <summary>
    /// Each live element must be a Hashtable. It is paired with the simulated element at the same
    /// index when one exists, so three live entries and two simulated ones give the third element a
    /// null simulated source. The first element that fails returns false, and the caller discards
    /// the partly filled collection because it only stores the list on success.
    /// </summary>
    private bool TryPopulateBackendListFromContainer(IList collection, ArrayList liveValue, IList simulatedValue, Type listType)
    {
        for (var index = 0; index < liveValue.Count; index++)
        {
            var listContainerValue = (IContainer)Activator.CreateInstance(listType);
            var liveElementValues = (Hashtable) liveValue[index];
            var simulateElementValues = simulatedValue != null ? simulatedValue.Count > index ? (IContainer) simulatedValue[index] : null : null;

            if (Populate(listContainerValue, liveElementValues, simulateElementValues))
            // "(Simulated value can be null -list with more data than live data-")
            {
                collection.Add(listContainerValue);
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Simulated lists are used only in debug builds. Items are added by reference, and container
    /// items get their OnDataPopulated hooks through SetSimulateContainerPopulated, since they
    /// never pass through Populate. A null simulated list leaves the collection empty but still
    /// succeeds.
    /// </summary>
    private bool TryPopulateSimulateList(IList collection, IList simulatedValue, Type listType)
    {
        if (Debug.isDebugBuild && simulatedValue != null)
        {
            for (int index = 0; index < simulatedValue.Count; index++)
            {
                collection.Add(simulatedValue[index]);
                if (typeof(IContainer).IsAssignableFrom(listType))
                {
                    SetSimulateContainerPopulated((IContainer)simulatedValue[index]);
                }
            }
        }

        // Outside a debug build this returns false without calling OnError, so a Simulate list
        // field makes the enclosing Populate return false with no message.
        return Debug.isDebugBuild;
    }
    #endregion

    #region Set Value
    /// <summary>
    /// Handles plain fields that are neither containers nor lists, reading the field's data source
    /// again so CheckFieldData can choose a value.
    /// </summary>
    private bool SetFieldData(object liveData, object simulatedValue, FieldInfo field, IContainer container,
            bool isOptional)
    {
        Logger.Log("SetFieldData Field: " + field.Name + " (" + field.FieldType +")", DebugLogType.FINANCIAL);
        var fieldCustomAttribute = GetFieldDataSource(field);
        var dataSourceType = fieldCustomAttribute.dataSourceType;

        return CheckFieldData(liveData, simulatedValue, field, container, isOptional, dataSourceType);
    }

    /// <summary>
    /// A value is used only if it matches the field's source. For example, a Backend field with a
    /// null live value but a simulated value passes CheckExtractData yet fails here unless it is
    /// optional. Live values are converted to the field type, so a live 42.0 for an int field
    /// becomes 42. When the field is optional and nothing matches, it keeps its current value.
    /// </summary>
    private bool CheckFieldData(object liveData, object simulatedValue, FieldInfo field, IContainer container,
            bool isOptional,
            DataSourceType dataSourceType)
    {
        var useLiveData = liveData != null && dataSourceType == DataSourceType.Backend;
        var useSimulatedValue = simulatedValue != null && dataSourceType == DataSourceType.Simulate;
        var isValid = useSimulatedValue || useLiveData || isOptional;
        if (!isValid)
        {
            OnErrorFieldData(field, dataSourceType, container);
        }
        else if (useSimulatedValue)
        {
            field.SetValue(container, simulatedValue);
        }
        else if (useLiveData)
        {
            // A conversion failure here is not caught anywhere up the chain, so it leaves Populate
            // as an exception instead of a false result.
            field.SetValue(container, Convert.ChangeType(liveData, field.FieldType));
        }

        return isValid;
    }

    private void OnErrorFieldData(FieldInfo field, DataSourceType dataSourceType, IContainer container)
    {
        string message = "the required value for " + field.Name + " is null on " + container + ". Data Source: " + dataSourceType;
        OnError(message);
    }
    #endregion

    #region Extract Data
    /// <summary>
    /// Produces the two candidate values for one field and fails only when both are null on a
    /// required field. The default computed here is passed to the live lookup, and it is also
    /// returned as the simulated value when reading the simulated field throws.
    /// </summary>
    private bool ExtractData(out object liveValue, out object simulatedValue, Hashtable liveData,
            IContainer simulatedData,
            FieldInfo field, bool isOptional, bool isNullable,
            IContainer container)
    {
        Logger.Log("Extrating from Field: " + field.Name + " (" + field.FieldType +")", DebugLogType.FINANCIAL);
        var dataSourceCustomAttribute = GetFieldDataSource(field);
        var defaultValue = GetDefaultValue(field, dataSourceCustomAttribute.defaultValue);

        simulatedValue = GetSimulateValues(simulatedData, field, defaultValue);
        liveValue = GetLiveValue(liveData, field, isNullable, defaultValue);

        return CheckExtractData(field, liveValue, simulatedValue, isOptional, container);
    }

    private bool CheckExtractData(FieldInfo field, object liveValue, object simulatedValue, bool isOptional,
            IContainer container)
    {
        var isValid = AreValidValues(liveValue, simulatedValue) || isOptional;
        if (!isValid)
        {
            string message = "Both live and simulated information are null: (" + field.Name + ") on " + container;
            OnError(message);
        }

        return isValid;
    }

    private void OnError(string message)
    {
        if (ErrorPopulateDelegate != null)
        {
            ErrorPopulateDelegate(message);
        }
    }

    /// <summary>
    /// Returns null when the key named after the field is absent, so the default only reaches
    /// Helpers.GetHashtableValue when the key exists. For enum fields the default is passed by its
    /// ToString name, and the string that comes back is resolved to an enum member.
    /// </summary>
    private object GetLiveValue(Hashtable liveData, FieldInfo field, bool isNullable, object defaultValue)
    {
        if (liveData != null && liveData.ContainsKey(field.Name))
        {
            if (field.FieldType.IsEnum)
            {
                return Helpers.GetEnumMemberFromName(field.FieldType,
                    (string) Helpers.GetHashtableValue(liveData, field.Name, defaultValue.ToString(), isNullable));
            }
            else
            {
                return Helpers.GetHashtableValue(liveData, field.Name, defaultValue, isNullable);
            }
        }

        return null;
    }

    /// <summary>
    /// A null simulated container gives null. A failing reflective read, such as a simulated object
    /// of an unrelated type, makes FieldInfo.GetValue throw, and the default is returned instead.
    /// </summary>
    private object GetSimulateValues(IContainer simulatedData, FieldInfo field, object defaultValue)
    {
        try
        {
            if (simulatedData != null)
            {
                return field.GetValue(simulatedData);
            }

            return null;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// Without an explicit default, nested containers get an empty Hashtable, lists get an empty
    /// ArrayList and anything else gets a bare object. Numeric defaults on int and float fields
    /// become double, so defaultValue = 0 on an int field yields 0.0.
    /// </summary>
    private object GetDefaultValue(FieldInfo field, object defaultValue)
    {
        if (defaultValue == null)
        {
            if (typeof (IContainer).IsAssignableFrom(field.FieldType))
            {
                return new Hashtable();
            }

            if (typeof (IList).IsAssignableFrom(field.FieldType))
            {
                return new ArrayList();
            }

            return new object();
        }

        if ((field.FieldType == typeof (int) || field.FieldType == typeof (float)))
        {
            return Convert.ToDouble(defaultValue);
        }

        return defaultValue;
    }
    #endregion

    /// <summary>
    /// Fields without a DataSourceAttribute, or marked None, are skipped both by Populate and by
    /// the simulated walk.
    /// </summary>
    private bool CanBePopulated(FieldInfo field)
    {
        return !(GetFieldDataSource(field).dataSourceType == DataSourceType.None);
    }

    /// <summary>
    /// Takes the first DataSourceAttribute found, inherited ones included. With none it returns a
    /// new attribute of type None instead of null, so callers can read its members directly.
    /// </summary>
    private DataSourceAttribute GetFieldDataSource(FieldInfo field)
    {
        object[] attributes = field.GetCustomAttributes(typeof (DataSourceAttribute), true);
        if (attributes.Length > 0)
        {
            for (var index = 0; index < attributes.Length; index++)
            {
                var attribute = attributes[index];
                if (attribute is DataSourceAttribute)
                {
                    return (DataSourceAttribute) attribute;
                }
            }
        }

        return new DataSourceAttribute(DataSourceType.None);
    }

    #region Simulate
    /// <summary>
    /// Fires OnDataPopulated on simulated containers that are used as they are. It recurses into
    /// nested container fields and container lists first and then calls the hook on this container,
    /// so inner objects finish before outer ones. Unlike Populate, it reads only the fields
    /// declared on the container's own type, not inherited ones.
    /// </summary>
    private void SetSimulateContainerPopulated(IContainer container)
    {
        const BindingFlags bFlags = (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        Type type = container.GetType();
        FieldInfo[] fields = type.GetFields(bFlags);
        foreach (var field in fields)
        {
            if (CanBePopulated(field))
            {
                CheckFiledSimulate(field, container);
            }
        }
        container.OnDataPopulated();
    }

    /// <summary>
    /// A list qualifies only when its first generic argument is a container type; other field types
    /// get no hook call.
    /// </summary>
    private void CheckFiledSimulate(FieldInfo field, IContainer container)
    {
        if (typeof (IContainer).IsAssignableFrom(field.FieldType))
        {
            SetSimulateContainerPopulated((IContainer) field.GetValue(container));
        }
        else if (typeof (IList).IsAssignableFrom(field.FieldType) &&
                 typeof (IContainer).IsAssignableFrom(field.FieldType.GetGenericArguments()[0]))
        {
            var listValue = (IList) field.GetValue(container);
            for (var i = 0; i < listValue.Count; i++)
            {
                SetSimulateContainerPopulated((IContainer) listValue[i]);
            }
        }
    }
    #endregion

    /// <summary>
    /// Returns true only when every marked field was filled. On false, the fields set before the
    /// failing one keep their new values and OnDataPopulated is not called.
    /// </summary>
    public bool Populate(IContainer container, Hashtable liveData, IContainer simulatedData)
    {
        // DeclaredOnly gives each class's own fields, so the walk up the bases fills the marked
        // fields that loading data inherits (subtype, tile, level, amount), base classes first.
        const BindingFlags bFlags = (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        List<FieldInfo> fields = new List<FieldInfo>();
        for (Type type = container.GetType(); type != null; type = type.BaseType)
        {
            fields.InsertRange(0, type.GetFields(bFlags));
        }
        foreach (var field in fields)
        {
            if (!CheckField(field, container, liveData, simulatedData))
            {
                return false;
            }
        }

        container.OnDataPopulated();
        return true;
    }

    /// <summary>
    /// Unmarked fields count as populated. Both extraction and setting must succeed, and a field
    /// rejected by ExtractData is never assigned.
    /// </summary>
    private bool CheckField(FieldInfo field, IContainer container, Hashtable liveData, IContainer simulatedData)
    {
        var isPopulated = true;
        if (CanBePopulated(field))
        {
            var fieldType = field.FieldType;
            var liveValue = new object();
            var simulatedValue = new object();
            var isOptional = GetFieldDataSource(field).optional;
            var fieldDataSource = GetFieldDataSource(field);
            isPopulated = ExtractData(out liveValue, out simulatedValue, liveData, simulatedData, field,
                fieldDataSource.optional, fieldDataSource.isNullable, container);

            if (isPopulated)
            {
                isPopulated = TrySetValues(container, field, fieldType, liveValue, simulatedValue, isOptional);
            }
        }

        return isPopulated;
    }

    /// <summary>
    /// When both values are null the field must be optional, since ExtractData would have failed
    /// otherwise. It is left untouched and keeps whatever value it already had.
    /// </summary>
    private bool TrySetValues(IContainer container, FieldInfo field, Type fieldType, object liveValue, object simulatedValue,
            bool isOptional)
    {
        bool isValid = AreValidValues(liveValue, simulatedValue);
        if (isValid)
        {
            isValid = SetValues(container, field, fieldType, liveValue, simulatedValue, isOptional);
        }
        else
        {
            isValid = isValid || isOptional;
        }

        return isValid;
    }

    /// <summary>
    /// The container check runs before the list check, so a type that is both is populated as a
    /// container.
    /// </summary>
    private bool SetValues(IContainer container, FieldInfo field, Type fieldType, object liveValue, object simulatedValue, bool isOptional)
    {
        if (typeof(IContainer).IsAssignableFrom(fieldType))
        {
            return TrySetContainerValues(container, field, fieldType, liveValue, simulatedValue);
        }
        if (typeof(IList).IsAssignableFrom(fieldType))
        {
            return TrySetListValues(container, field, fieldType, liveValue, simulatedValue, isOptional);
        }
        return SetFieldData(liveValue, simulatedValue, field, container, isOptional);
    }

    /// <summary>
    /// The list type must be concrete with a parameterless constructor for Activator, and the live
    /// value must be an ArrayList or null. The new list replaces the field only when population
    /// succeeds.
    /// </summary>
    private bool TrySetListValues(IContainer container, FieldInfo field, Type fieldType, object liveValue, object simulatedValue, bool isOptional)
    {
        var listObj = (IList)Activator.CreateInstance(fieldType);
        if (TryPopulateList(container, listObj, (ArrayList)liveValue, (IList)simulatedValue, field, isOptional))
        {
            field.SetValue(container, listObj);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Recurses with this field's live Hashtable and simulated container. A null live table is
    /// allowed and simply gives every nested field a null live value.
    /// </summary>
    private bool TrySetContainerValues(IContainer container, FieldInfo field, Type fieldType, object liveValue, object simulatedValue)
    {
        var fieldObj = (IContainer)Activator.CreateInstance(fieldType);
        if (Populate(fieldObj, (Hashtable)liveValue, (IContainer)simulatedValue)) 
            // (Simulated value can be null -list with more data than live data-)
        {
            field.SetValue(container, fieldObj);
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when at least one source has a value; it is checked both while extracting and again
    /// before setting.
    /// </summary>
    public bool AreValidValues(object liveValue, object simulatedValue)
    {
        return liveValue != null || simulatedValue != null;
    }
}
