// Replacement for the Prism 4 package, which the package registry does not serve.
using System;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism
{
    public static class PropertySupport
    {
        /// <summary>
        /// Reads the property name out of an expression such as () => Property.
        /// </summary>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException("The expression does not name a property.", "propertyExpression");
            }

            return memberExpression.Member.Name;
        }
    }
}
