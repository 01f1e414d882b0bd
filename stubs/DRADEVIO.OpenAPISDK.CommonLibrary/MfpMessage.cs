using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

// Stand-in for the wire format between the DRADEVIO OpenAPI SDK and a DRADEVIO (Konica) MFP (the SDK and
// the device can't be had here; the real ones speak SOAP). The SDK stand-ins and the MFP stand-in
// (stubs/DradevioMfp) send each other messages in a plain format of their own: one "name=value" line
// per value, '%', CR and LF in a value written as %25, %0D and %0A. Write flattens an object under a
// name ("Request.EventSource.ScreenID=..."), marking each object with "name@=" and its type when it is
// not the declared one, each list with "name#=count" and its items as "name.0", "name.1"...; Read
// builds it back. Public fields and read-write properties travel; delegates and streams don't.
namespace DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel
{
    public class MfpMessage
    {
        private readonly List<KeyValuePair<string, string>> m_Lines = new List<KeyValuePair<string, string>>();
        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

        /// <summary>The value under the name, or null; setting a value replaces it.</summary>
        public string this[string name]
        {
            get
            {
                string value;
                m_Values.TryGetValue(name, out value);
                return value;
            }
            set
            {
                if (m_Values.ContainsKey(name))
                    m_Lines.RemoveAll(line => line.Key == name);
                m_Values[name] = value;
                m_Lines.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        /// <summary>The names and values in the order they were set.</summary>
        public IEnumerable<KeyValuePair<string, string>> Lines { get { return m_Lines; } }

        public static MfpMessage Parse(string text)
        {
            MfpMessage message = new MfpMessage();
            foreach (string line in text.Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0 || line.StartsWith("="))
                    message[line.Substring(0, equals)] = line.Substring(equals + 1).TrimEnd('\r').Replace("%0A", "\n").Replace("%0D", "\r").Replace("%25", "%");
            }
            return message;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> line in m_Lines)
                text.Append(line.Key).Append('=').Append(line.Value.Replace("%", "%25").Replace("\r", "%0D").Replace("\n", "%0A")).Append('\n');
            return text.ToString();
        }

        /// <summary>
        /// Writes a value or an object graph under the name, with its type when withType (for a reader
        /// that does not know it); null writes nothing.
        /// </summary>
        public MfpMessage Write(string name, object value, bool withType = false)
        {
            Write(name, withType || value == null ? typeof(object) : value.GetType(), value, 0);
            return this;
        }

        /// <summary>The value or object written under the name, or null; object for one written with its type.</summary>
        public T Read<T>(string name)
        {
            return (T)Read(name, typeof(T), null, 0);
        }

        /// <summary>Fills the members of an existing object from what was written under the name.</summary>
        public void ReadInto(string name, object target)
        {
            foreach (MemberInfo member in Members(target.GetType()))
                ReadMember(target, member, Path(name, member.Name), 0);
        }

        private static string Path(string name, string member)
        {
            return name.Length == 0 ? member : name + "." + member;
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }

        private static string TypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        /// <summary>The members that travel: public instance fields and read-write properties.</summary>
        private static IEnumerable<MemberInfo> Members(Type type)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (Travels(field.FieldType))
                    yield return field;
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && property.GetSetMethod() != null && Travels(property.PropertyType))
                    yield return property;
        }

        private static bool Travels(Type type)
        {
            return !typeof(Delegate).IsAssignableFrom(type) && !typeof(System.IO.Stream).IsAssignableFrom(type);
        }

        /// <summary>The item type of a list or array, or null for a type that is neither.</summary>
        private static Type ItemType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            if (type == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(type))
                return null;
            foreach (MethodInfo method in type.GetMethods())
                if (method.Name == "Add" && method.GetParameters().Length == 1)
                    return method.GetParameters()[0].ParameterType;
            return null;
        }

        private void Write(string name, Type declared, object value, int depth)
        {
            if (value == null || depth > 32)
                return;
            Type type = value.GetType();
            if (IsSimple(type))
            {
                if (declared != type)
                    this[name + "@"] = TypeName(type);
                this[name] = ToText(value);
                return;
            }
            this[name + "@"] = declared == type ? string.Empty : TypeName(type);
            if (ItemType(type) != null)
            {
                int count = 0;
                foreach (object item in (IEnumerable)value)
                    Write(name + "." + count++, ItemType(type), item, depth + 1);
                this[name + "#"] = count.ToString();
                return;
            }
            foreach (MemberInfo member in Members(type))
            {
                FieldInfo field = member as FieldInfo;
                PropertyInfo property = member as PropertyInfo;
                Write(Path(name, member.Name), field != null ? field.FieldType : property.PropertyType,
                    field != null ? field.GetValue(value) : property.GetValue(value, null), depth + 1);
            }
        }

        private object Read(string name, Type declared, object existing, int depth)
        {
            string marker = this[name + "@"];
            Type type = string.IsNullOrEmpty(marker) ? declared : Type.GetType(marker, true);
            if (IsSimple(type))
                return this[name] == null ? (type.IsValueType ? Activator.CreateInstance(type) : null) : FromText(this[name], type);
            if (marker == null || depth > 32)
                return null;
            Type itemType = ItemType(type);
            if (itemType != null)
            {
                int count = int.Parse(this[name + "#"] ?? "0");
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(itemType, count);
                    for (int i = 0; i < count; i++)
                        array.SetValue(Read(name + "." + i, itemType, null, depth + 1), i);
                    return array;
                }
                object list = Create(type);
                MethodInfo add = type.GetMethod("Add", new Type[] { itemType });
                for (int i = 0; i < count; i++)
                    add.Invoke(list, new object[] { Read(name + "." + i, itemType, null, depth + 1) });
                return list;
            }
            object target = existing != null && existing.GetType() == type ? existing : Create(type);
            foreach (MemberInfo member in Members(type))
                ReadMember(target, member, Path(name, member.Name), depth + 1);
            return target;
        }

        private void ReadMember(object target, MemberInfo member, string name, int depth)
        {
            FieldInfo field = member as FieldInfo;
            PropertyInfo property = member as PropertyInfo;
            Type type = field != null ? field.FieldType : property.PropertyType;
            if (type.IsValueType && this[name] == null && this[name + "@"] == null)
                return;
            object current = field != null ? field.GetValue(target) : property.GetValue(target, null);
            object value = Read(name, type, current, depth);
            if (field != null)
                field.SetValue(target, value);
            else
                property.SetValue(target, value, null);
        }

        /// <summary>A new object of the type: through its parameterless constructor, else uninitialized.</summary>
        private static object Create(Type type)
        {
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            return constructor != null ? constructor.Invoke(null) : FormatterServices.GetUninitializedObject(type);
        }

        private static string ToText(object value)
        {
            if (value is byte[])
                return Convert.ToBase64String((byte[])value);
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(string))
                return text;
            if (type == typeof(byte[]))
                return Convert.FromBase64String(text);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(Guid))
                return new Guid(text);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
