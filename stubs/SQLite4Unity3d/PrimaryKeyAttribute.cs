// Stand-in for SQLite4Unity3d's table-mapping attribute (the tables are read through BDFramework.Sql).
using System;

namespace SQLite4Unity3d
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }
}
