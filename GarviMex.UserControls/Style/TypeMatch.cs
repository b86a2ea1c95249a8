/*
 * Picks from a candidate list the types that the given type is or derives from, and returns them
 * nearest ancestor first. For each candidate, GetInheritLevel resets a counter and
 * GetInheritLevelRecursion climbs the BaseType chain from the given type. It counts steps until it
 * reaches the candidate or runs past object. Only the class chain is followed, so interfaces never
 * match.
 */
namespace GarviMex.UserControls.Style
{
    /// <summary>
    /// 类型匹配工具类
    /// </summary>
    public class TypeMatch
    {
        /// <summary>
        /// 获取继承类型列表（从baseType开始，根据同一继承关系的继承长度从小到大排序）
        /// </summary>
        /// <param name="typeList">类型列表</param>
        /// <param name="type">想要匹配的类型</param>
        /// <returns>排序好的继承类型列表（继承长度从小到大）</returns>
        public static List<Type> GetInheritTypeList(List<Type> typeList, Type type)
        {
            Dictionary<int, Type> matchInheritPairs = new(); // 用于匹配继承关系的比对结果
            List<Type> inheritTypeList = new List<Type>(); // 用于排序继承关系的中间结果
            // 构建继承关系字典
            foreach (var itemType in typeList)
            {
                int inheritLevel = 0;
                if (GetInheritLevel(itemType, type, ref inheritLevel))
                {
                    // TryAdd keeps the first candidate found at a level, so a repeated type is
                    // added once. With C : B : A and a list of [A, C, string], A gets level 2, C
                    // gets level 0 and string gets none, giving [C, A].
                    matchInheritPairs.TryAdd(inheritLevel, itemType);
                }
            }
            if (matchInheritPairs.Count == 0) // 处理边界，如果没有匹配，则提前结束
                return inheritTypeList;
            // 将继承Type按照继承关系的长度从小到大排序
            var inheritLevelSequence = matchInheritPairs.Keys.OrderBy(level => level);
            foreach (var level in inheritLevelSequence)
            {
                inheritTypeList.Add(matchInheritPairs[level]);
            }
            return inheritTypeList;
        }

        /// <summary>
        /// 获取继承Type的继承长度，即type和baseType之间的继承层数
        /// </summary>
        /// <param name="baseType">基类型</param>
        /// <param name="type">设计的类型</param>
        /// <param name="level">基类型和设计类型之间的继承层数</param>
        /// <returns>如果type继承自baseType，则返回true，同时将两个类型之间的继承层数记录在level中；否则，返回false</returns>
        static bool GetInheritLevel(Type baseType, Type type, ref int level)
        {
            level = 0;
            return GetInheritLevelRecursion(baseType, type, ref level);
        }

        /// <summary>
        /// 递归获取继承Type的继承长度
        /// </summary>
        /// <param name="baseType">基类型</param>
        /// <param name="type">设计的类型</param>
        /// <param name="level">基类型和设计类型之间的继承层数</param>
        /// <returns>如果type继承自baseType，则返回true，同时将两个类型之间的继承层数记录在level中；否则，返回false</returns>
        static bool GetInheritLevelRecursion(Type baseType, Type type, ref int level)
        {
            if (type == null)
                return false;
            if (type == baseType)
                return true;
            // Each step up adds one. The BaseType of object is null, which ends the walk at the
            // null check.
            level++;
            return GetInheritLevelRecursion(baseType, type.BaseType, ref level);
        }
    }
}
