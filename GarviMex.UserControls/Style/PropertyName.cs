/*
 * Turns a lambda such as x => x.Name into the property's name by reading parts of the expression
 * tree through reflection. GetPropertyName picks a branch from the body's node type, and
 * GetExpressionPart pulls out the Body, Operand or Member part.
 */
using System.Linq.Expressions;
using System.Reflection;

namespace GarviMex.UserControls.Style
{
    /// <summary>
    /// 属性名称工具类
    /// </summary>
    public static class PropertyName
    {
        /// <summary>
        /// 通过Lambda表达式获取属性名称
        /// </summary>
        /// <param name="expression">类成员属性Lambda</param>
        /// <returns>类成员属性名称</returns>
        public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
        {
            if (expression == null)
                throw new ArgumentNullException();
            object func = GetExpressionPart(expression, "Body"); // 获取表达式拼接部分
            // 将func对象转换为表达式对象
            Expression? exp = func as Expression;
            // 判断是否是一元类型
            if (exp != null && exp.NodeType == ExpressionType.Convert)
            {
                // A value-type property is boxed to object, so the body is a Convert node. Its
                // operand x.Age prints as "x.Age", and the text after the first dot gives "Age".
                func = GetExpressionPart(exp, "Operand");
                int index = func.ToString().IndexOf('.');
                return func.ToString().Substring(index + 1);
            }
            else if (exp != null && exp.NodeType == ExpressionType.MemberAccess)
            { // 判断是否是成员类型
                // A reference-type property needs no boxing, so the body is the member access
                // itself and its Member holds the PropertyInfo.
                func = GetExpressionPart(exp, "Member");
                return (func as PropertyInfo).Name;
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// 提取表达式各个组成部分
        /// </summary>
        /// <param name="expression">表达式</param>
        /// <param name="part">部分类型</param>
        /// <returns>各个组成部分</returns>
        static object? GetExpressionPart(Expression expression, string part)
        {
            if (part != "Body" && part != "Operand" && part != "Member")
            {
                throw new System.ArgumentException("part");
            }
            // The property is looked up on the node's runtime type, for example Body on a lambda
            // and Operand on a unary node.
            object? body = expression.GetType().
                GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static)
                .GetValue(expression);
            return body;
        }
    }
}
