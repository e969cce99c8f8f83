using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace Renlavan.SDK.Common.Utils
{
    /// <summary>
    /// Builds an entity's text: its type name and the named values appended, e.g. "MatchEntity: Id=1, Name=x"
    /// </summary>
    /// <typeparam name="T">The type of the entity</typeparam>
    public class ToStringBuilder<T>
    {
        private readonly T m_obj;
        private readonly StringBuilder m_text = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="ToStringBuilder{T}"/> class
        /// </summary>
        public ToStringBuilder(T obj)
        {
            m_obj = obj;
        }

        /// <summary>
        /// Appends a member as "Name=value" (collections as their items)
        /// </summary>
        public ToStringBuilder<T> Append(Expression<Func<T, object>> member)
        {
            var body = member.Body is UnaryExpression ? ((UnaryExpression)member.Body).Operand : member.Body;
            var name = body is MemberExpression ? ((MemberExpression)body).Member.Name : body.ToString();
            return Append(name + "=" + Format(member.Compile()(m_obj)));
        }

        /// <summary>
        /// Appends a member of another object of the type as "Name=value"
        /// </summary>
        public ToStringBuilder<T> Append(T obj, Expression<Func<T, object>> member)
        {
            return Append(new ToStringBuilder<T>(obj).Append(member).ToStringWithoutTypeName());
        }

        /// <summary>
        /// Appends a text as it is
        /// </summary>
        public ToStringBuilder<T> Append(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (m_text.Length > 0)
                {
                    m_text.Append(", ");
                }
                m_text.Append(text);
            }
            return this;
        }

        /// <summary>
        /// Gets the appended values without the type name
        /// </summary>
        public string ToStringWithoutTypeName()
        {
            return m_text.ToString();
        }

        public override string ToString()
        {
            return typeof(T).Name + ": " + m_text;
        }

        private static string Format(object value)
        {
            if (value == null)
            {
                return "null";
            }
            if (value is string || !(value is IEnumerable))
            {
                return value.ToString();
            }
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
        }
    }
}
