// Stand-in for the Boo and UnityScript runtimes that the UnityScript-compiled scripts call:
// Boo.Lang.Hash, and late-bound member access, truth, equality and operators by reflection.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		internal static bool IsNumber(object o) => o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong || o is float || o is double || o is decimal;

		/// <summary>Numbers compare by value whatever their boxed type.</summary>
		public static bool EqualityOperator(object lhs, object rhs) => IsNumber(lhs) && IsNumber(rhs) ? Convert.ToDouble(lhs) == Convert.ToDouble(rhs) : Equals(lhs, rhs);

		public static bool ToBool(object value)
		{
			if (value is bool b)
				return b;
			if (IsNumber(value))
				return Convert.ToDouble(value) != 0;
			return value is string s ? s.Length > 0 : value != null;
		}

		public static bool UnboxBoolean(object value) => (bool)value;

		public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

		/// <summary>Sets a property or field by name.</summary>
		public static void SetProperty(object target, string name, object value)
		{
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(name);
			if (property != null)
			{
				property.SetValue(target, Coerce(value, property.PropertyType));
				return;
			}
			FieldInfo field = type.GetField(name) ?? throw new MissingMemberException(type.Name, name);
			field.SetValue(target, Coerce(value, field.FieldType));
		}

		public static string op_Addition(string lhs, string rhs) => lhs + rhs;

		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static string op_Addition(object lhs, string rhs) => lhs + rhs;

		/// <summary>Numbers and string + are done here; anything else calls the operand type's operator method.</summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
				switch (operatorName)
				{
					case "op_LessThan": return a < b;
					case "op_LessThanOrEqual": return a <= b;
					case "op_GreaterThan": return a > b;
					case "op_GreaterThanOrEqual": return a >= b;
					case "op_Addition": return Narrow(a + b, lhs, rhs);
					case "op_Subtraction": return Narrow(a - b, lhs, rhs);
					case "op_Multiply": return Narrow(a * b, lhs, rhs);
					case "op_Division": return Narrow(a / b, lhs, rhs);
				}
			}
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
				return string.Concat(lhs, rhs);
			Type[] types = { lhs.GetType(), rhs.GetType() };
			MethodInfo method = types[0].GetMethod(operatorName, types) ?? types[1].GetMethod(operatorName, types) ?? throw new MissingMethodException(types[0].Name, operatorName);
			return method.Invoke(null, new[] { lhs, rhs });
		}

		/// <summary>The result takes the wider operand type: double, then float, else int.</summary>
		static object Narrow(double result, object lhs, object rhs) => lhs is double || rhs is double ? result : lhs is float || rhs is float ? (float)result : (object)(int)result;
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>Reads a property or field by name.</summary>
		public static object GetProperty(object target, string name)
		{
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(name);
			if (property != null)
				return property.GetValue(target);
			FieldInfo field = type.GetField(name) ?? throw new MissingMemberException(type.Name, name);
			return field.GetValue(target);
		}

		/// <summary>Calls a method by name with these arguments.</summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			Type type = target.GetType();
			MethodInfo method = type.GetMethod(name, Array.ConvertAll(args, a => a.GetType())) ?? throw new MissingMethodException(type.Name, name);
			return method.Invoke(target, args);
		}
	}
}
