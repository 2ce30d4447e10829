/*
 * Lists the public fields and properties of an object's runtime type through reflection, as
 * name/type pairs, and reads or writes public properties by name. The instance methods use
 * GetType(), so a subclass sees its own members. They cache the field and property lists on first
 * use, and the static overloads do the actual scan for any Type.
 */
using System;
using System.Reflection;


public class PropertyReader
{
	public PropertyReader()
	{
	}

	/* FIELDS */
	[NonSerialized]private Variable[] _fields_cache;

	public Variable[] getFields()
	{
		// The cache is filled on the first call and reused afterwards. NonSerialized keeps it out
		// of serialized data, so it is rebuilt after loading.
		if(this._fields_cache == null) this._fields_cache = PropertyReader.getFields (this.GetType ());
		return this._fields_cache;
	}

	/* PROPERTIES */
    [NonSerialized]private Variable[] _props_cache;

    public Variable[] getProperties()
	{
		if(this._props_cache == null) this._props_cache = PropertyReader.getProperties (this.GetType ());
		return this._props_cache;
	}

	/* PROPERTY VALUE */
	public object getValue(string name)
	{
		// GetProperty returns null when no public property has this name, so an unknown name ends
		// in a NullReferenceException.
		return this.GetType ().GetProperty (name).GetValue ((object)this, null);
	}

	public void setValue(string name, object value)
	{
		this.GetType ().GetProperty (name).SetValue ((object)this, value, null);
	}

	/* GET VALUES */
    public struct Variable
	{
		public string name;
		public Type type;
	}

	public static Variable[] getFields(Type type)
	{
		// GetFields() with no binding flags returns only public fields, static or instance,
		// including inherited ones.
		FieldInfo[] fields = type.GetFields ();
		Variable[] vars = new Variable[fields.Length];
		for (int i = 0; i < fields.Length; i++)
		{
			vars[i].name = fields[i].Name;
			vars[i].type = fields[i].FieldType;
		}
		return vars;
	}
		
	public static Variable[] getProperties(Type type)
	{
		PropertyInfo[] fields = type.GetProperties ();
		Variable[] vars = new Variable[fields.Length];
		for (int i = 0; i < fields.Length; i++)
		{
			vars[i].name = fields[i].Name;
			vars[i].type = fields[i].PropertyType;
		}
		return vars;
	}
}
