/*
 * How the tests reach into the program's forms and objects: a field by name, private or public,
 * declared by the object's class or by a class it derives from.
 */
using System;
using System.Reflection;

namespace Pelmevia.Tests
{
	public static class Fields
	{
		public static T Field<T>(object oObject, string sName)
		{
			for (Type t = oObject.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo oField = t.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (oField != null)
				{
					return (T)oField.GetValue(oObject);
				}
			}
			throw new MissingFieldException(oObject.GetType().Name, sName);
		}
	}
}
