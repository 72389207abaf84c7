// Stands in for the Boo and UnityScript runtime libraries (late binding by reflection); own code written from the callers in src.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang
{
	[AttributeUsage(AttributeTargets.All)]
	public class DuckTypedAttribute : Attribute
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const BindingFlags Static = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static object Invoke(object target, string name, object[] args)
		{
			Type type = target as Type;
			BindingFlags flags = type != null ? Static : Instance;
			if (type == null) type = target.GetType();
			for (Type t = type; t != null; t = t.BaseType)
			{
				object[] call;
				MethodInfo method = (MethodInfo)Pick(t.GetMethods(flags), name, args, out call);
				if (method != null)
					return method.Invoke(flags == Static ? null : target, BindingFlags.DoNotWrapExceptions, null, call, null);
			}
			throw new MissingMethodException(type.Name, name);
		}

		// the overload whose parameters take the arguments at the lowest cost (exact 0, assignable 1, numeric conversion 2)
		internal static MethodBase Pick(MethodBase[] methods, string name, object[] args, out object[] call)
		{
			MethodBase best = null;
			int bestCost = int.MaxValue;
			call = null;
			foreach (MethodBase m in methods)
			{
				if (m.Name != name || m.IsGenericMethodDefinition) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != args.Length) continue;
				int cost = 0;
				for (int i = 0; i < ps.Length && cost >= 0; i++)
				{
					int c = Cost(args[i], ps[i].ParameterType);
					cost = c < 0 ? -1 : cost + c;
				}
				if (cost >= 0 && cost < bestCost)
				{
					best = m;
					bestCost = cost;
				}
			}
			if (best != null)
			{
				ParameterInfo[] ps = best.GetParameters();
				call = new object[args.Length];
				for (int i = 0; i < args.Length; i++) call[i] = Coerce(args[i], ps[i].ParameterType);
			}
			return best;
		}

		static int Cost(object arg, Type type)
		{
			if (arg == null) return !type.IsValueType || Nullable.GetUnderlyingType(type) != null ? 1 : -1;
			if (arg.GetType() == type) return 0;
			if (type.IsInstanceOfType(arg)) return 1;
			if (IsNumeric(arg) && IsNumericType(type)) return 2;
			return -1;
		}

		internal static bool IsNumeric(object o)
		{
			return o != null && !(o is Enum) && IsNumericType(o.GetType());
		}

		static bool IsNumericType(Type t)
		{
			TypeCode code = Type.GetTypeCode(t);
			return !t.IsEnum && code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}

		public static object SetProperty(object target, string name, object value)
		{
			Type type = target as Type;
			BindingFlags flags = type != null ? Static : Instance;
			object self = type != null ? null : target;
			if (type == null) type = target.GetType();
			for (Type t = type; t != null; t = t.BaseType)
			{
				PropertyInfo property = t.GetProperty(name, flags);
				if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
				{
					property.SetValue(self, Coerce(value, property.PropertyType), BindingFlags.DoNotWrapExceptions, null, null, null);
					return value;
				}
				FieldInfo field = t.GetField(name, flags);
				if (field != null)
				{
					field.SetValue(self, Coerce(value, field.FieldType));
					return value;
				}
			}
			throw new MissingMemberException(type.Name, name);
		}

		public static object GetSlice(object target, string name, object[] args)
		{
			if (!string.IsNullOrEmpty(name)) target = UnityScript.Lang.UnityRuntimeServices.GetProperty(target, name);
			if (target is string s) return s[UnboxInt32(args[0])];
			if (target is IList list) return list[UnboxInt32(args[0])];
			if (target is IDictionary dictionary) return dictionary[args[0]];
			return Indexer(target).GetValue(target, BindingFlags.DoNotWrapExceptions, null, IndexArgs(target, args), null);
		}

		internal static void SetSlice(object target, object index, object value)
		{
			if (target is IList list) list[UnboxInt32(index)] = value;
			else if (target is IDictionary dictionary) dictionary[index] = value;
			else Indexer(target).SetValue(target, value, BindingFlags.DoNotWrapExceptions, null, IndexArgs(target, new object[] { index }), null);
		}

		static PropertyInfo Indexer(object target)
		{
			foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
				if (p.GetIndexParameters().Length > 0) return p;
			throw new MissingMemberException(target.GetType().Name, "Item");
		}

		static object[] IndexArgs(object target, object[] args)
		{
			ParameterInfo[] ps = Indexer(target).GetIndexParameters();
			object[] call = new object[args.Length];
			for (int i = 0; i < args.Length; i++) call[i] = Coerce(args[i], ps[i].ParameterType);
			return call;
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Equality") return EqualityOperator(lhs, rhs);
			if (operatorName == "op_Inequality") return !EqualityOperator(lhs, rhs);
			if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return string.Concat(lhs, rhs);
			if (IsNumeric(lhs) && IsNumeric(rhs)) return Arithmetic(operatorName, lhs, rhs);
			foreach (object operand in new object[] { lhs, rhs })
			{
				if (operand == null) continue;
				object[] call;
				MethodBase method = Pick(operand.GetType().GetMethods(BindingFlags.Static | BindingFlags.Public), operatorName, new object[] { lhs, rhs }, out call);
				if (method != null) return method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, call, null);
			}
			throw new InvalidOperationException(operatorName + " is not defined for " + lhs + " and " + rhs);
		}

		// Boo promotion: any double gives double, any float gives float, else long or int
		static object Arithmetic(string op, object lhs, object rhs)
		{
			TypeCode code = (TypeCode)Math.Max((int)Type.GetTypeCode(lhs.GetType()), (int)Type.GetTypeCode(rhs.GetType()));
			if (code >= TypeCode.Single)
			{
				double x = UnboxDouble(lhs), y = UnboxDouble(rhs), r;
				switch (op)
				{
					case "op_LessThan": return x < y;
					case "op_GreaterThan": return x > y;
					case "op_LessThanOrEqual": return x <= y;
					case "op_GreaterThanOrEqual": return x >= y;
					case "op_Addition": r = x + y; break;
					case "op_Subtraction": r = x - y; break;
					case "op_Multiply": r = x * y; break;
					case "op_Division": r = x / y; break;
					case "op_Modulus": r = x % y; break;
					default: throw new InvalidOperationException(op + " is not defined for " + lhs + " and " + rhs);
				}
				return code == TypeCode.Single ? (object)(float)r : r;
			}
			long a = Convert.ToInt64(lhs, CultureInfo.InvariantCulture), b = Convert.ToInt64(rhs, CultureInfo.InvariantCulture), n;
			switch (op)
			{
				case "op_LessThan": return a < b;
				case "op_GreaterThan": return a > b;
				case "op_LessThanOrEqual": return a <= b;
				case "op_GreaterThanOrEqual": return a >= b;
				case "op_Addition": n = a + b; break;
				case "op_Subtraction": n = a - b; break;
				case "op_Multiply": n = a * b; break;
				case "op_Division": n = a / b; break;
				case "op_Modulus": n = a % b; break;
				case "op_BitwiseAnd": n = a & b; break;
				case "op_BitwiseOr": n = a | b; break;
				case "op_ExclusiveOr": n = a ^ b; break;
				default: throw new InvalidOperationException(op + " is not defined for " + lhs + " and " + rhs);
			}
			return code >= TypeCode.Int64 ? (object)n : (int)n;
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if ((lhs is UnityEngine.Object || rhs is UnityEngine.Object) && (lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object))
				return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumeric(lhs) && IsNumeric(rhs)) return UnboxDouble(lhs) == UnboxDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is UnityEngine.Object o) return (bool)o;
			if (value is bool b) return b;
			if (value is string s) return s.Length > 0;
			if (IsNumeric(value)) return UnboxDouble(value) != 0;
			return true;
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (IsNumeric(value) && IsNumericType(toType)) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot cast " + value.GetType() + " to " + toType);
		}

		public static bool UnboxBoolean(object value) { return Convert.ToBoolean(value, CultureInfo.InvariantCulture); }

		public static double UnboxDouble(object value) { return Convert.ToDouble(value, CultureInfo.InvariantCulture); }

		public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }

		public static int UnboxInt32(object value) { return Convert.ToInt32(value, CultureInfo.InvariantCulture); }

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	using Boo.Lang.Runtime;

	public class Array : CollectionBase
	{
		public Array() { }

		public Array(params object[] items) { InnerList.AddRange(items); }

		public int Push(object value) { InnerList.Add(value); return InnerList.Count; }

		public int Push(object value, params object[] more) { InnerList.Add(value); InnerList.AddRange(more); return InnerList.Count; }

		public void Add(object value) { InnerList.Add(value); }

		public void Add(object value, params object[] more) { InnerList.Add(value); InnerList.AddRange(more); }

		public void Remove(object value) { InnerList.Remove(value); }

		public int length
		{
			get { return InnerList.Count; }
			set
			{
				if (value < InnerList.Count) InnerList.RemoveRange(value, InnerList.Count - value);
				while (InnerList.Count < value) InnerList.Add(null);
			}
		}

		public object this[int index]
		{
			get { return InnerList[index]; }
			set
			{
				if (index >= InnerList.Count) length = index + 1;
				InnerList[index] = value;
			}
		}

		public static implicit operator Array(System.Array items)
		{
			Array array = new Array();
			array.InnerList.AddRange(items);
			return array;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			string s = value.Trim();
			int end = s.StartsWith("-") || s.StartsWith("+") ? 1 : 0;
			while (end < s.Length && char.IsAsciiDigit(s[end])) end++;
			int result;
			return int.TryParse(s.Substring(0, end), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result) ? result : 0;
		}

		public static int parseInt(float value) { return (int)value; }

		public static int parseInt(int value) { return value; }

		public static float parseFloat(string value)
		{
			float result;
			return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0f;
		}

		public static float parseFloat(float value) { return value; }
	}

	public static class UnityRuntimeServices
	{
		public static readonly IEnumerator EmptyEnumerator = new object[0].GetEnumerator();

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			object result = RuntimeServices.Invoke(target, name, args);
			if (result is IEnumerator routine && target is UnityEngine.MonoBehaviour behaviour)
				return behaviour.StartCoroutine_Auto(routine);
			return result;
		}

		public static object GetProperty(object target, string name)
		{
			Type type = target as Type;
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | (type != null ? BindingFlags.Static : BindingFlags.Instance);
			object self = type != null ? null : target;
			if (type == null) type = target.GetType();
			for (Type t = type; t != null; t = t.BaseType)
			{
				PropertyInfo property = t.GetProperty(name, flags);
				if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
					return property.GetValue(self, BindingFlags.DoNotWrapExceptions, null, null, null);
				FieldInfo field = t.GetField(name, flags);
				if (field != null) return field.GetValue(self);
			}
			throw new MissingMemberException(type.Name, name);
		}

		// a list is walked over a copy, so the loop body may remove from it; Update writes the current slot back
		class ListEnumerator : IEnumerator
		{
			internal IList list;
			object[] items;
			internal int position = -1;

			internal ListEnumerator(IList list)
			{
				this.list = list;
				items = new object[list.Count];
				list.CopyTo(items, 0);
			}

			public bool MoveNext() { return ++position < items.Length; }

			public object Current { get { return items[position]; } }

			public void Reset() { position = -1; }
		}

		public static IEnumerator GetEnumerator(object value)
		{
			if (value == null) return EmptyEnumerator;
			if (value is IList list) return new ListEnumerator(list);
			return ((IEnumerable)value).GetEnumerator();
		}

		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is ListEnumerator e && e.position < e.list.Count) e.list[e.position] = newValue;
		}

		public abstract class ValueTypeChange
		{
			internal object target, value;

			internal abstract void Apply();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			string member;

			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}

			internal override void Apply() { RuntimeServices.SetProperty(target, member, value); }
		}

		public class SliceValueTypeChange : ValueTypeChange
		{
			object index;

			public SliceValueTypeChange(object target, object index, object value)
			{
				this.target = target;
				this.index = index;
				this.value = value;
			}

			internal override void Apply() { RuntimeServices.SetSlice(target, index, value); }
		}

		// the changes run from the innermost value outwards; a change whose value is an object
		// (not a struct) needs no write-back, and neither do the ones after it
		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
			{
				if (change.value == null || !change.value.GetType().IsValueType) break;
				change.Apply();
			}
		}
	}
}
