// Part of the stand-in Entity Framework 6 provider for MySQL: writes MySQL statements for the
// command trees Entity Framework builds. Each relational node becomes a SELECT over its input as
// a derived table named after the node's variable, so every column reference is the variable's
// alias and the property name. Constants of inserts, updates and deletes become parameters.
namespace MySql.Data.EntityFramework
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Globalization;
    using System.Linq;
    using MySql.Data.MySqlClient;

    internal sealed class SqlGenerator
    {
        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
            { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
            { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
            { DbExpressionKind.Plus, " + " }, { DbExpressionKind.Minus, " - " },
            { DbExpressionKind.Multiply, " * " }, { DbExpressionKind.Divide, " / " },
            { DbExpressionKind.Modulo, " % " }
        };

        private static readonly Dictionary<string, string> Functions = new Dictionary<string, string>
        {
            { "BigCount", "COUNT" }, { "Length", "CHAR_LENGTH" }, { "ToUpper", "UPPER" }, { "ToLower", "LOWER" }
        };

        private readonly MySqlCommand command;

        /// <summary>
        /// SQL alias of each variable in scope; null means the column is written unqualified, as
        /// in the target table of an insert, update or delete.
        /// </summary>
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        private int names;

        public SqlGenerator(MySqlCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree query:
                    return Sql(query.Query);
                case DbInsertCommandTree insert:
                    {
                        string table = Target(insert.Target);
                        List<DbSetClause> sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                        string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                            string.Join(", ", sets.Select(s => Sql(s.Property))), string.Join(", ", sets.Select(s => Sql(s.Value))));
                        if (insert.Returning == null)
                        {
                            return sql;
                        }
                        string key = ((DbScanExpression)insert.Target.Expression).Target.ElementType.KeyMembers[0].Name;
                        return sql + ";\nSELECT " + Columns(insert.Returning) + " FROM " + table + " WHERE " + Q(key) + " = LAST_INSERT_ID()";
                    }
                case DbUpdateCommandTree update:
                    return "UPDATE " + Target(update.Target) + " SET "
                        + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(s => Sql(s.Property) + " = " + Sql(s.Value)))
                        + " WHERE " + Sql(update.Predicate);
                case DbDeleteCommandTree delete:
                    return "DELETE FROM " + Target(delete.Target) + " WHERE " + Sql(delete.Predicate);
            }
            throw new NotSupportedException("The MySQL stand-in provider cannot run a " + tree.CommandTreeKind + " command tree.");
        }

        private string Target(DbExpressionBinding target)
        {
            aliases[target.VariableName] = null;
            return Table((DbScanExpression)target.Expression);
        }

        private static string Table(DbScanExpression scan)
        {
            EntitySetBase set = scan.Target;
            return Q(set.Schema ?? set.EntityContainer.Name) + "." + Q(set.Table ?? set.Name);
        }

        private static string Q(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        private string From(DbExpression input, string variable)
        {
            aliases[variable] = variable;
            return (input is DbScanExpression scan ? Table(scan) : "(" + Sql(input) + ")") + " AS " + Q(variable);
        }

        private string From(DbExpressionBinding input)
        {
            return From(input.Expression, input.VariableName);
        }

        private string Unnamed(DbExpression input)
        {
            return "(" + Sql(input) + ") AS " + Q("T" + ++names);
        }

        private string Columns(DbExpression projection)
        {
            if (projection is DbNewInstanceExpression row)
            {
                ReadOnlyMetadataCollection<EdmProperty> columns = ((RowType)row.ResultType.EdmType).Properties;
                return string.Join(", ", row.Arguments.Select((a, i) => Sql(a) + " AS " + Q(columns[i].Name)));
            }
            return Sql(projection);
        }

        private string OrderBy(IList<DbSortClause> keys)
        {
            return " ORDER BY " + string.Join(", ", keys.Select(k => Sql(k.Expression) + (k.Ascending ? "" : " DESC")));
        }

        private string GroupBy(DbGroupByExpression group)
        {
            string from = From(group.Input.Expression, group.Input.VariableName);
            aliases[group.Input.GroupVariableName] = group.Input.VariableName;
            ReadOnlyMetadataCollection<EdmProperty> columns = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties;
            List<string> keys = group.Keys.Select(Sql).ToList();
            IEnumerable<string> values = keys.Concat(group.Aggregates.Cast<DbFunctionAggregate>().Select(a =>
                Function(a.Function) + "(" + (a.Distinct ? "DISTINCT " : "") + string.Join(", ", a.Arguments.Select(Sql)) + ")"));
            return "SELECT " + string.Join(", ", values.Select((v, i) => v + " AS " + Q(columns[i].Name))) + " FROM " + from
                + (keys.Count > 0 ? " GROUP BY " + string.Join(", ", keys) : "");
        }

        private static string Function(EdmFunction function)
        {
            if (function.NamespaceName != "Edm")
            {
                return function.Name;
            }
            // In this stub, Edm canonical functions outside the table become their upper-cased
            // names, for example Trim gives TRIM and IndexOf gives INDEXOF, while the MySQL
            // provider maps each canonical function to its own MySQL form.
            return Functions.TryGetValue(function.Name, out string name) ? name : function.Name.ToUpperInvariant();
        }

        private string Constant(object value)
        {
            if (value is bool flag)
            {
                return flag ? "1" : "0";
            }
            if (value is int || value is long || value is short || value is byte)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            string name = "@p" + command.Parameters.Count;
            command.Parameters.AddWithValue(name, value);
            return name;
        }

        private string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Table(scan);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbProjectExpression project:
                    {
                        string from = From(project.Input);
                        return "SELECT " + Columns(project.Projection) + " FROM " + from;
                    }
                case DbSortExpression sort:
                    {
                        string from = From(sort.Input);
                        return "SELECT * FROM " + from + OrderBy(sort.SortOrder);
                    }
                case DbLimitExpression limit when limit.Argument is DbSortExpression sorted:
                    {
                        string from = From(sorted.Input);
                        return "SELECT * FROM " + from + OrderBy(sorted.SortOrder) + " LIMIT " + Sql(limit.Limit);
                    }
                case DbLimitExpression limit:
                    return "SELECT * FROM " + Unnamed(limit.Argument) + " LIMIT " + Sql(limit.Limit);
                case DbDistinctExpression distinct:
                    return "SELECT DISTINCT * FROM " + Unnamed(distinct.Argument);
                case DbGroupByExpression group:
                    return GroupBy(group);
                case DbVariableReferenceExpression variable:
                    return Q(aliases[variable.VariableName]) + ".*";
                case DbPropertyExpression property when property.Instance is DbVariableReferenceExpression instance:
                    {
                        string alias = aliases.TryGetValue(instance.VariableName, out string a) ? a : instance.VariableName;
                        return (alias == null ? "" : Q(alias) + ".") + Q(property.Property.Name);
                    }
                case DbConstantExpression constant:
                    return Constant(constant.Value);
                case DbNullExpression _:
                    return "NULL";
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbComparisonExpression comparison:
                    return "(" + Sql(comparison.Left) + Operators[comparison.ExpressionKind] + Sql(comparison.Right) + ")";
                case DbAndExpression and:
                    return "(" + Sql(and.Left) + " AND " + Sql(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + Sql(or.Left) + " OR " + Sql(or.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + Sql(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Sql(isNull.Argument) + " IS NULL)";
                case DbArithmeticExpression arithmetic when arithmetic.ExpressionKind == DbExpressionKind.UnaryMinus:
                    return "(-" + Sql(arithmetic.Arguments[0]) + ")";
                case DbArithmeticExpression arithmetic:
                    return "(" + Sql(arithmetic.Arguments[0]) + Operators[arithmetic.ExpressionKind] + Sql(arithmetic.Arguments[1]) + ")";
                case DbLikeExpression like:
                    return "(" + Sql(like.Argument) + " LIKE " + Sql(like.Pattern) + (like.Escape is DbNullExpression ? "" : " ESCAPE " + Sql(like.Escape)) + ")";
                case DbCaseExpression choice:
                    return "(CASE" + string.Concat(choice.When.Select((w, i) => " WHEN " + Sql(w) + " THEN " + Sql(choice.Then[i]))) + " ELSE " + Sql(choice.Else) + " END)";
                case DbCastExpression cast:
                    // This stub emits only the argument, so no CAST reaches MySQL, unlike the
                    // MySQL provider, which writes a CAST to the target type.
                    return Sql(cast.Argument);
                case DbFunctionExpression function:
                    return Function(function.Function) + "(" + string.Join(", ", function.Arguments.Select(Sql)) + ")";
            }
            // In this stub, joins, apply, Skip, element, quantifier (Any/All), set operations and
            // any other kinds not matched above end here, unlike the MySQL provider, which
            // translates them.
            throw new NotSupportedException("The MySQL stand-in provider cannot translate a " + e.ExpressionKind + " expression.");
        }
    }
}
