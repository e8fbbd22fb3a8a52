// Stands in for Microsoft SQL Server's query processor and storage: in-memory tables per database name and an evaluator
// of Entity Framework 6 command trees (query, insert, update, delete). Strings compare as SQL Server's default
// collation does (case-insensitive, trailing spaces ignored); null follows SQL's three-valued logic.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace InMemorySqlServer
{
    internal sealed class Row : Dictionary<string, object>
    {
        public Row() { }
        public Row(IDictionary<string, object> other) : base(other) { }
    }

    internal sealed class InMemoryTable
    {
        public readonly List<Row> Rows = new List<Row>();
        public readonly EdmProperty[] Columns;
        public readonly string[] Keys;
        public readonly Dictionary<object, Row> ByKey = new Dictionary<object, Row>(new ValueComparer());
        public long NextIdentity = 1;

        public InMemoryTable(EntitySet set)
        {
            Columns = set.ElementType.Properties.ToArray();
            Keys = set.ElementType.KeyMembers.Select(k => k.Name).ToArray();
        }

        public object Key(Row row)
        {
            return Keys.Select(k => row[k]).ToArray();
        }
    }

    /// <summary>One in-memory database: its tables by schema and name.</summary>
    internal sealed class InMemoryDatabase
    {
        private static readonly Dictionary<string, InMemoryDatabase> All = new Dictionary<string, InMemoryDatabase>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, InMemoryTable> _tables = new Dictionary<string, InMemoryTable>(StringComparer.OrdinalIgnoreCase);
        public long RowVersion;

        public static InMemoryDatabase Get(string name)
        {
            lock (All)
            {
                InMemoryDatabase db;
                if (!All.TryGetValue(name, out db)) All[name] = db = new InMemoryDatabase();
                return db;
            }
        }

        public static void Drop(string name)
        {
            lock (All) All.Remove(name);
        }

        public InMemoryTable Table(EntitySetBase set)
        {
            var entitySet = (EntitySet)set;
            var name = (entitySet.Schema ?? "dbo") + "." + (entitySet.Table ?? entitySet.Name);
            InMemoryTable table;
            // Tables come into being on first use from the model alone, whereas SQL Server fails a
            // command on a table that was never created with an "Invalid object name" error.
            if (!_tables.TryGetValue(name, out table)) _tables[name] = table = new InMemoryTable(entitySet);
            return table;
        }
    }

    /// <summary>Evaluates one command tree against a database (the caller's command holds the database lock).</summary>
    internal sealed class InMemoryEngine
    {
        private static readonly ValueComparer Cmp = new ValueComparer();
        private static readonly Dictionary<string, Regex> LikeCache = new Dictionary<string, Regex>();
        private readonly InMemoryDatabase _db;
        private readonly Dictionary<string, object> _parameters;
        private readonly InMemoryTransaction _transaction;
        private readonly Dictionary<string, object> _vars = new Dictionary<string, object>();
        private readonly Dictionary<string, Dictionary<object, List<object>>> _indexes = new Dictionary<string, Dictionary<object, List<object>>>();
        private static readonly ConditionalWeakTable<DbExpression, object> Plans = new ConditionalWeakTable<DbExpression, object>();

        public InMemoryEngine(InMemoryDatabase db, Dictionary<string, object> parameters, InMemoryTransaction transaction)
        {
            _db = db;
            _parameters = parameters;
            _transaction = transaction;
        }

        public InMemoryDataReader Execute(DbCommandTree tree)
        {
            lock (_db)
            {
                var query = tree as DbQueryCommandTree;
                if (query != null) return Reader(((CollectionType)query.Query.ResultType.EdmType).TypeUsage, Coll(query.Query), -1);
                var insert = tree as DbInsertCommandTree;
                if (insert != null) return Insert(insert);
                var update = tree as DbUpdateCommandTree;
                if (update != null) return Update(update);
                var delete = tree as DbDeleteCommandTree;
                if (delete != null) return Delete(delete);
                // Function command trees, such as stored procedure calls mapped in the model,
                // throw here instead of running as they would on SQL Server.
                throw new NotSupportedException("The in-memory SQL Server stand-in does not run " + tree.CommandTreeKind + " commands.");
            }
        }

        private static InMemoryDataReader Reader(TypeUsage element, IEnumerable<object> items, int affected)
        {
            var rowType = element.EdmType as RowType;
            var names = rowType == null ? new[] { "Value" } : rowType.Properties.Select(p => p.Name).ToArray();
            var types = rowType == null ? new[] { ClrType(element) } : rowType.Properties.Select(p => ClrType(p.TypeUsage)).ToArray();
            var rows = items.Select(x => rowType == null ? new[] { x } : names.Select(n => ((Row)x)[n]).ToArray()).ToList();
            return new InMemoryDataReader(names, types, rows, affected);
        }

        private InMemoryDataReader Returning(DbModificationCommandTree tree, DbExpression returning, List<Row> rows)
        {
            if (returning == null) return new InMemoryDataReader(new string[0], new Type[0], new List<object[]>(), rows.Count);
            var values = rows.Select(r => With(tree.Target.VariableName, r, () => Eval(returning))).ToList();
            return Reader(returning.ResultType, values, rows.Count);
        }

        // ---- modification commands ----

        private InMemoryDataReader Insert(DbInsertCommandTree tree)
        {
            var table = _db.Table(((DbScanExpression)tree.Target.Expression).Target);
            var row = new Row();
            // Columns the command does not set start as NULL, unlike SQL Server, which applies the
            // column's DEFAULT constraint; no DEFAULT is known here.
            foreach (var c in table.Columns) row[c.Name] = null;
            // Values are stored as given: unlike SQL Server, the maximum length of a string or
            // binary column is not enforced, a decimal column's precision and scale are not
            // applied, and no foreign key is checked.
            foreach (DbSetClause c in tree.SetClauses) row[((DbPropertyExpression)c.Property).Property.Name] = Eval(c.Value);
            foreach (var c in table.Columns)
            {
                var type = ClrType(c.TypeUsage);
                if (c.StoreGeneratedPattern == StoreGeneratedPattern.Identity) row[c.Name] = Convert(table.NextIdentity++, type);
                else if (c.StoreGeneratedPattern == StoreGeneratedPattern.Computed) row[c.Name] = Computed(c, row[c.Name]);
                if (row[c.Name] == null && !c.Nullable)
                    throw new InvalidOperationException("Cannot insert the value NULL into column '" + c.Name + "', table '" + c.DeclaringType.Name + "'; column does not allow nulls. INSERT fails.");
            }
            if (table.ByKey.ContainsKey(table.Key(row)))
                throw new InvalidOperationException("Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object '" + table.Columns[0].DeclaringType.Name + "'.");
            table.Rows.Add(row);
            table.ByKey[table.Key(row)] = row;
            Undo(() => { table.Rows.Remove(row); table.ByKey.Remove(table.Key(row)); });
            return Returning(tree, tree.Returning, new List<Row> { row });
        }

        private object Computed(EdmProperty column, object value)
        {
            var storeType = column.TypeUsage.EdmType.Name;
            if (storeType == "rowversion" || storeType == "timestamp") return Enumerable.Reverse(BitConverter.GetBytes(++_db.RowVersion)).ToArray();
            if (value != null || column.Nullable) return value;
            // An unset non-nullable computed column gets the current time, a new Guid or the
            // type's default here, not the value of the formula or DEFAULT that SQL Server would
            // compute.
            var type = ClrType(column.TypeUsage);
            if (type == typeof(DateTime)) return DateTime.Now;
            if (type == typeof(Guid)) return Guid.NewGuid();
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        private InMemoryDataReader Update(DbUpdateCommandTree tree)
        {
            var table = _db.Table(((DbScanExpression)tree.Target.Expression).Target);
            var changed = new List<Row>();
            foreach (var row in table.Rows.Where(r => True(With(tree.Target.VariableName, r, () => Eval(tree.Predicate)))).ToList())
            {
                var old = new Row(row);
                var values = tree.SetClauses.Cast<DbSetClause>().Select(c => With(tree.Target.VariableName, row, () => Eval(c.Value))).ToList();
                int i = 0;
                // Unlike SQL Server, an update does not reject NULL in a NOT NULL column and does
                // not check a changed primary key against the other rows.
                foreach (DbSetClause c in tree.SetClauses) row[((DbPropertyExpression)c.Property).Property.Name] = values[i++];
                foreach (var c in table.Columns.Where(c => c.StoreGeneratedPattern == StoreGeneratedPattern.Computed)) row[c.Name] = Computed(c, row[c.Name]);
                Undo(() => { row.Clear(); foreach (var kv in old) row[kv.Key] = kv.Value; });
                changed.Add(row);
            }
            return Returning(tree, tree.Returning, changed);
        }

        private InMemoryDataReader Delete(DbDeleteCommandTree tree)
        {
            var set = (EntitySet)((DbScanExpression)tree.Target.Expression).Target;
            var rows = _db.Table(set).Rows.Where(r => True(With(tree.Target.VariableName, r, () => Eval(tree.Predicate)))).ToList();
            foreach (var row in rows) Remove(set, row);
            return Returning(tree, null, rows);
        }

        /// <summary>Deletes a row and, as SQL Server's ON DELETE CASCADE foreign keys do, its dependent rows.</summary>
        private void Remove(EntitySet set, Row row)
        {
            var table = _db.Table(set);
            int index = table.Rows.IndexOf(row);
            if (index < 0) return;
            table.Rows.RemoveAt(index);
            table.ByKey.Remove(table.Key(row));
            Undo(() => { table.Rows.Insert(Math.Min(index, table.Rows.Count), row); table.ByKey[table.Key(row)] = row; });
            // Only associations marked cascade delete in the model remove dependent rows; other
            // dependents stay in place, whereas SQL Server, with a foreign key that does not
            // cascade, refuses the delete with a REFERENCE constraint error.
            foreach (var association in set.EntityContainer.BaseEntitySets.OfType<AssociationSet>())
            {
                var constraint = association.ElementType.ReferentialConstraints.FirstOrDefault();
                if (constraint == null || constraint.FromRole.DeleteBehavior != OperationAction.Cascade
                    || association.AssociationSetEnds[constraint.FromRole.Name].EntitySet != set) continue;
                var dependent = association.AssociationSetEnds[constraint.ToRole.Name].EntitySet;
                foreach (var child in _db.Table(dependent).Rows.Where(r => constraint.FromProperties.Select((p, i) =>
                    Cmp.Equals(row[p.Name], r[constraint.ToProperties[i].Name])).All(b => b)).ToList())
                    Remove(dependent, child);
            }
        }

        private void Undo(Action action)
        {
            // Changes go straight into the shared tables and are only logged here for rollback, so
            // other commands on the same database see rows that are not yet committed, which SQL
            // Server's default READ COMMITTED isolation does not show.
            if (_transaction != null) _transaction.Undo.Add(action);
        }

        // ---- relational expressions ----

        private T With<T>(string name, object value, Func<T> body)
        {
            object old;
            bool had = _vars.TryGetValue(name, out old);
            _vars[name] = value;
            try { return body(); }
            finally { if (had) _vars[name] = old; else _vars.Remove(name); }
        }

        private static bool True(object value)
        {
            return value is bool && (bool)value;
        }

        private static bool IsCollection(DbExpression e)
        {
            return e.ResultType.EdmType is CollectionType;
        }

        private List<object> Coll(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return _db.Table(((DbScanExpression)e).Target).Rows.Cast<object>().ToList();
                case DbExpressionKind.Filter:
                {
                    var f = (DbFilterExpression)e;
                    var scan = f.Input.Expression as DbScanExpression;
                    var lookup = scan == null ? null : (Lookup)Plans.GetValue(e, x => Lookup.Find(f));
                    var source = lookup == null || lookup.Column == null ? Coll(f.Input.Expression) : Indexed(scan, lookup);
                    return source.Where(x => True(With(f.Input.VariableName, x, () => Eval(f.Predicate)))).ToList();
                }
                case DbExpressionKind.Project:
                {
                    var p = (DbProjectExpression)e;
                    return Coll(p.Input.Expression).Select(x => With(p.Input.VariableName, x, () => Eval(p.Projection))).ToList();
                }
                case DbExpressionKind.Sort:
                    return Sort(((DbSortExpression)e).Input, ((DbSortExpression)e).SortOrder);
                case DbExpressionKind.Skip:
                {
                    var s = (DbSkipExpression)e;
                    return Sort(s.Input, s.SortOrder).Skip(System.Convert.ToInt32(Eval(s.Count))).ToList();
                }
                case DbExpressionKind.Limit:
                    return Coll(((DbLimitExpression)e).Argument).Take(System.Convert.ToInt32(Eval(((DbLimitExpression)e).Limit))).ToList();
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                    return Join((DbJoinExpression)e);
                case DbExpressionKind.CrossJoin:
                {
                    IEnumerable<Row> rows = new[] { new Row() };
                    foreach (var b in ((DbCrossJoinExpression)e).Inputs)
                    {
                        var items = Coll(b.Expression);
                        rows = rows.SelectMany(r => items.Select(x => new Row(r) { { b.VariableName, x } })).ToList();
                    }
                    return rows.Cast<object>().ToList();
                }
                case DbExpressionKind.CrossApply:
                case DbExpressionKind.OuterApply:
                {
                    var a = (DbApplyExpression)e;
                    var result = new List<object>();
                    foreach (var x in Coll(a.Input.Expression))
                    {
                        var applied = With(a.Input.VariableName, x, () => Coll(a.Apply.Expression));
                        foreach (var y in applied) result.Add(new Row { { a.Input.VariableName, x }, { a.Apply.VariableName, y } });
                        if (applied.Count == 0 && e.ExpressionKind == DbExpressionKind.OuterApply)
                            result.Add(new Row { { a.Input.VariableName, x }, { a.Apply.VariableName, null } });
                    }
                    return result;
                }
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.UnionAll:
                {
                    // UNION ALL matches columns by position: rows take the column names of the union's own row type.
                    var rowType = ((CollectionType)e.ResultType.EdmType).TypeUsage.EdmType as RowType;
                    return Coll(((DbBinaryExpression)e).Left).Concat(Coll(((DbBinaryExpression)e).Right)).Select(x => rowType == null || !(x is Row) ? x
                        : new Row(rowType.Properties.Zip(((Row)x).Values, (p, v) => new KeyValuePair<string, object>(p.Name, v)).ToDictionary(k => k.Key, k => k.Value))).ToList();
                }
                case DbExpressionKind.Intersect:
                {
                    var right = Coll(((DbBinaryExpression)e).Right);
                    return Coll(((DbBinaryExpression)e).Left).Distinct(Cmp).Where(x => right.Contains(x, Cmp)).ToList();
                }
                case DbExpressionKind.Except:
                {
                    var right = Coll(((DbBinaryExpression)e).Right);
                    return Coll(((DbBinaryExpression)e).Left).Distinct(Cmp).Where(x => !right.Contains(x, Cmp)).ToList();
                }
                case DbExpressionKind.Distinct:
                    return Coll(((DbDistinctExpression)e).Argument).Distinct(Cmp).ToList();
                case DbExpressionKind.NewInstance:
                    return ((DbNewInstanceExpression)e).Arguments.Select(Eval).ToList();
                default:
                    return (List<object>)Eval(e);
            }
        }

        private List<object> Sort(DbExpressionBinding input, IList<DbSortClause> order)
        {
            var keyed = Coll(input.Expression).Select(x => new KeyValuePair<object[], object>(
                With(input.VariableName, x, () => order.Select(o => Eval(o.Expression)).ToArray()), x)).ToList();
            var ascending = order.Select(o => o.Ascending).ToArray();
            return keyed.OrderBy(k => k.Key, new SortComparer(ascending)).Select(k => k.Value).ToList();
        }

        private List<object> Join(DbJoinExpression j)
        {
            var left = Coll(j.Left.Expression);
            var right = Coll(j.Right.Expression);
            var plan = (JoinPlan)Plans.GetValue(j, x => new JoinPlan(j));
            string lv = j.Left.VariableName, rv = j.Right.VariableName;
            Dictionary<object, List<int>> hash = null;
            if (plan.LeftKeys.Count > 0)
            {
                hash = new Dictionary<object, List<int>>(Cmp);
                for (int i = 0; i < right.Count; i++)
                {
                    var key = With(rv, right[i], () => plan.RightKeys.Select(Eval).ToArray());
                    List<int> list;
                    if (key.Contains(null)) continue;
                    if (!hash.TryGetValue(key, out list)) hash[key] = list = new List<int>();
                    list.Add(i);
                }
            }
            var result = new List<object>();
            var matched = new bool[right.Count];
            var all = Enumerable.Range(0, right.Count).ToList();
            foreach (var l in left)
            {
                bool any = false;
                var candidates = all;
                if (hash != null)
                {
                    var key = With(lv, l, () => plan.LeftKeys.Select(Eval).ToArray());
                    if (key.Contains(null) || !hash.TryGetValue(key, out candidates)) candidates = new List<int>();
                }
                foreach (var i in candidates)
                {
                    var r = right[i];
                    if (!With(lv, l, () => With(rv, r, () => plan.Rest.All(c => True(Eval(c)))))) continue;
                    result.Add(new Row { { lv, l }, { rv, r } });
                    any = matched[i] = true;
                }
                if (!any && j.ExpressionKind != DbExpressionKind.InnerJoin) result.Add(new Row { { lv, l }, { rv, null } });
            }
            if (j.ExpressionKind == DbExpressionKind.FullOuterJoin)
                for (int i = 0; i < right.Count; i++)
                    if (!matched[i]) result.Add(new Row { { lv, null }, { rv, right[i] } });
            return result;
        }

        /// <summary>Rows of a scanned table whose column equals the lookup's value, through a per-command index.</summary>
        private List<object> Indexed(DbScanExpression scan, Lookup lookup)
        {
            var value = Eval(lookup.Value);
            if (value == null) return new List<object>();
            var table = _db.Table(scan.Target);
            Dictionary<object, List<object>> index;
            var name = scan.Target.Name + "." + lookup.Column;
            if (!_indexes.TryGetValue(name, out index))
            {
                _indexes[name] = index = new Dictionary<object, List<object>>(Cmp);
                foreach (var row in table.Rows)
                {
                    var key = row[lookup.Column];
                    List<object> list;
                    if (key == null) continue;
                    if (!index.TryGetValue(key, out list)) index[key] = list = new List<object>();
                    list.Add(row);
                }
            }
            List<object> found;
            return index.TryGetValue(value, out found) ? found : new List<object>();
        }

        private static IEnumerable<DbExpression> Conjuncts(DbExpression e)
        {
            var and = e as DbAndExpression;
            return and == null ? new[] { e } : Conjuncts(and.Left).Concat(Conjuncts(and.Right));
        }

        private static HashSet<string> Vars(DbExpression e)
        {
            var collector = new VariableCollector();
            collector.VisitExpression(e);
            return collector.Names;
        }

        private sealed class VariableCollector : BasicExpressionVisitor
        {
            public readonly HashSet<string> Names = new HashSet<string>();
            public override void Visit(DbVariableReferenceExpression expression) { Names.Add(expression.VariableName); }
        }

        /// <summary>A join condition split into equalities between a left and a right expression, and the rest.</summary>
        private sealed class JoinPlan
        {
            public readonly List<DbExpression> LeftKeys = new List<DbExpression>(), RightKeys = new List<DbExpression>(), Rest = new List<DbExpression>();

            public JoinPlan(DbJoinExpression j)
            {
                string lv = j.Left.VariableName, rv = j.Right.VariableName;
                foreach (var c in Conjuncts(j.JoinCondition))
                {
                    var equals = c.ExpressionKind == DbExpressionKind.Equals ? (DbComparisonExpression)c : null;
                    var a = equals == null ? null : Vars(equals.Left);
                    var b = equals == null ? null : Vars(equals.Right);
                    if (a != null && a.Contains(lv) && !a.Contains(rv) && b.Contains(rv) && !b.Contains(lv))
                    {
                        LeftKeys.Add(equals.Left);
                        RightKeys.Add(equals.Right);
                    }
                    else if (a != null && a.Contains(rv) && !a.Contains(lv) && b.Contains(lv) && !b.Contains(rv))
                    {
                        LeftKeys.Add(equals.Right);
                        RightKeys.Add(equals.Left);
                    }
                    else Rest.Add(c);
                }
            }
        }

        /// <summary>A filter over a table scan with a condition "column = value not depending on the row".</summary>
        private sealed class Lookup
        {
            public string Column;
            public DbExpression Value;

            public static Lookup Find(DbFilterExpression f)
            {
                foreach (var c in Conjuncts(f.Predicate).Where(c => c.ExpressionKind == DbExpressionKind.Equals).Cast<DbComparisonExpression>())
                    foreach (var pair in new[] { new[] { c.Left, c.Right }, new[] { c.Right, c.Left } })
                    {
                        var property = pair[0] as DbPropertyExpression;
                        var variable = property == null ? null : property.Instance as DbVariableReferenceExpression;
                        if (variable != null && variable.VariableName == f.Input.VariableName && !Vars(pair[1]).Contains(f.Input.VariableName))
                            return new Lookup { Column = property.Property.Name, Value = pair[1] };
                    }
                return new Lookup();
            }
        }

        private List<object> GroupBy(DbGroupByExpression g)
        {
            var groups = new Dictionary<object, List<object>>(Cmp);
            var order = new List<object[]>();
            foreach (var x in Coll(g.Input.Expression))
            {
                var key = With(g.Input.VariableName, x, () => g.Keys.Select(Eval).ToArray());
                List<object> items;
                if (!groups.TryGetValue(key, out items))
                {
                    groups[key] = items = new List<object>();
                    order.Add(key);
                }
                items.Add(x);
            }
            if (g.Keys.Count == 0 && order.Count == 0)
            {
                order.Add(new object[0]);
                groups[order[0]] = new List<object>();
            }
            var properties = ((RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType).Properties;
            var result = new List<object>();
            foreach (var key in order)
            {
                var row = new Row();
                int i = 0;
                foreach (var k in key) row[properties[i++].Name] = k;
                foreach (var aggregate in g.Aggregates)
                {
                    var values = groups[key].Select(x => With(g.Input.VariableName, x, () => With(g.Input.GroupVariableName, x, () => Eval(aggregate.Arguments[0])))).ToList();
                    var function = aggregate as DbFunctionAggregate;
                    row[properties[i++].Name] = function == null ? values
                        : Aggregate(function.Function.Name, values, function.Distinct, aggregate.ResultType);
                }
                result.Add(row);
            }
            return result;
        }

        private static object Aggregate(string name, IEnumerable<object> input, bool distinct, TypeUsage resultType)
        {
            var values = input.Select(Unwrap).Where(v => v != null).ToList();
            if (distinct) values = values.Distinct(Cmp).ToList();
            var type = ClrType(resultType);
            switch (name)
            {
                case "Count":
                case "BigCount":
                    return Convert(values.Count, type);
                case "Max":
                    return values.Count == 0 ? null : values.OrderByDescending(v => v, Cmp).First();
                case "Min":
                    return values.Count == 0 ? null : values.OrderBy(v => v, Cmp).First();
                case "Sum":
                case "Avg":
                    if (values.Count == 0) return null;
                    if (values.Any(v => v is double || v is float))
                    {
                        var sum = values.Sum(v => System.Convert.ToDouble(v));
                        return Convert(name == "Sum" ? sum : sum / values.Count, type);
                    }
                    var total = values.Sum(v => System.Convert.ToDecimal(v));
                    return Convert(name == "Sum" ? total : total / values.Count, type);
            }
            throw new NotSupportedException("The in-memory SQL Server stand-in does not evaluate the aggregate " + name + ".");
        }

        private static object Unwrap(object value)
        {
            var row = value as Row;
            return row != null && row.Count == 1 ? row.Values.First() : value;
        }

        // ---- scalar expressions ----

        private object Eval(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return ((DbConstantExpression)e).Value;
                case DbExpressionKind.Null:
                    return null;
                case DbExpressionKind.ParameterReference:
                {
                    object value;
                    // A parameter the command does not supply reads as NULL here, whereas SQL
                    // Server rejects a parameterized query that lacks one of its parameters.
                    return _parameters.TryGetValue(((DbParameterReferenceExpression)e).ParameterName, out value) ? value : null;
                }
                case DbExpressionKind.VariableReference:
                    return _vars[((DbVariableReferenceExpression)e).VariableName];
                case DbExpressionKind.Property:
                {
                    var p = (DbPropertyExpression)e;
                    var instance = Eval(p.Instance) as Row;
                    object value;
                    return instance != null && instance.TryGetValue(p.Property.Name, out value) ? value : null;
                }
                case DbExpressionKind.Equals:
                case DbExpressionKind.NotEquals:
                case DbExpressionKind.GreaterThan:
                case DbExpressionKind.GreaterThanOrEquals:
                case DbExpressionKind.LessThan:
                case DbExpressionKind.LessThanOrEquals:
                {
                    var c = (DbComparisonExpression)e;
                    var l = Eval(c.Left);
                    var r = Eval(c.Right);
                    if (l == null || r == null) return null;
                    int n = Cmp.Compare(l, r);
                    switch (e.ExpressionKind)
                    {
                        case DbExpressionKind.Equals: return n == 0;
                        case DbExpressionKind.NotEquals: return n != 0;
                        case DbExpressionKind.GreaterThan: return n > 0;
                        case DbExpressionKind.GreaterThanOrEquals: return n >= 0;
                        case DbExpressionKind.LessThan: return n < 0;
                        default: return n <= 0;
                    }
                }
                case DbExpressionKind.And:
                {
                    var l = Eval(((DbAndExpression)e).Left);
                    if (false.Equals(l)) return false;
                    var r = Eval(((DbAndExpression)e).Right);
                    if (false.Equals(r)) return false;
                    return l == null || r == null ? null : (object)true;
                }
                case DbExpressionKind.Or:
                {
                    var l = Eval(((DbOrExpression)e).Left);
                    if (true.Equals(l)) return true;
                    var r = Eval(((DbOrExpression)e).Right);
                    if (true.Equals(r)) return true;
                    return l == null || r == null ? null : (object)false;
                }
                case DbExpressionKind.Not:
                {
                    var v = Eval(((DbNotExpression)e).Argument);
                    return v == null ? null : (object)!(bool)v;
                }
                case DbExpressionKind.IsNull:
                    return Eval(((DbIsNullExpression)e).Argument) == null;
                case DbExpressionKind.IsEmpty:
                    return Coll(((DbIsEmptyExpression)e).Argument).Count == 0;
                case DbExpressionKind.Plus:
                case DbExpressionKind.Minus:
                case DbExpressionKind.Multiply:
                case DbExpressionKind.Divide:
                case DbExpressionKind.Modulo:
                case DbExpressionKind.UnaryMinus:
                    return Arithmetic((DbArithmeticExpression)e);
                case DbExpressionKind.Like:
                {
                    var l = (DbLikeExpression)e;
                    var s = Eval(l.Argument) as string;
                    var pattern = Eval(l.Pattern) as string;
                    if (s == null || pattern == null) return null;
                    return Like(pattern, Eval(l.Escape) as string).IsMatch(s);
                }
                case DbExpressionKind.Case:
                {
                    var c = (DbCaseExpression)e;
                    for (int i = 0; i < c.When.Count; i++)
                        if (True(Eval(c.When[i]))) return Eval(c.Then[i]);
                    return Eval(c.Else);
                }
                case DbExpressionKind.Cast:
                    return Convert(Eval(((DbCastExpression)e).Argument), ClrType(e.ResultType));
                case DbExpressionKind.Treat:
                    return Eval(((DbTreatExpression)e).Argument);
                case DbExpressionKind.In:
                {
                    var x = (DbInExpression)e;
                    var item = Eval(x.Item);
                    if (item == null) return null;
                    bool sawNull = false;
                    foreach (var candidate in x.List.Select(Eval))
                    {
                        if (candidate == null) sawNull = true;
                        else if (Cmp.Compare(item, candidate) == 0) return true;
                    }
                    return sawNull ? null : (object)false;
                }
                case DbExpressionKind.Element:
                {
                    var first = Coll(((DbElementExpression)e).Argument).FirstOrDefault();
                    return e.ResultType.EdmType is RowType ? first : Unwrap(first);
                }
                case DbExpressionKind.NewInstance:
                {
                    var rowType = e.ResultType.EdmType as RowType;
                    if (rowType == null) return Coll(e);
                    var row = new Row();
                    var args = ((DbNewInstanceExpression)e).Arguments;
                    for (int i = 0; i < args.Count; i++) row[rowType.Properties[i].Name] = Eval(args[i]);
                    return row;
                }
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                default:
                    if (IsCollection(e) && e.ExpressionKind != DbExpressionKind.NewInstance) return Coll(e);
                    throw new NotSupportedException("The in-memory SQL Server stand-in does not evaluate " + e.ExpressionKind + " expressions.");
            }
        }

        private object Arithmetic(DbArithmeticExpression e)
        {
            var args = e.Arguments.Select(Eval).ToArray();
            if (args.Any(a => a == null)) return null;
            var type = ClrType(e.ResultType);
            var kind = e.ExpressionKind;
            if (kind == DbExpressionKind.UnaryMinus)
            {
                args = new[] { (object)0, args[0] };
                kind = DbExpressionKind.Minus;
            }
            if (type == typeof(double) || type == typeof(float))
            {
                double l = System.Convert.ToDouble(args[0]), r = System.Convert.ToDouble(args[1]);
                return Convert(kind == DbExpressionKind.Plus ? l + r : kind == DbExpressionKind.Minus ? l - r
                    : kind == DbExpressionKind.Multiply ? l * r : kind == DbExpressionKind.Divide ? l / r : l % r, type);
            }
            if (type == typeof(decimal))
            {
                decimal l = System.Convert.ToDecimal(args[0]), r = System.Convert.ToDecimal(args[1]);
                return kind == DbExpressionKind.Plus ? l + r : kind == DbExpressionKind.Minus ? l - r
                    : kind == DbExpressionKind.Multiply ? l * r : kind == DbExpressionKind.Divide ? l / r : l % r;
            }
            long a = System.Convert.ToInt64(args[0]), b = System.Convert.ToInt64(args[1]);
            return Convert(kind == DbExpressionKind.Plus ? a + b : kind == DbExpressionKind.Minus ? a - b
                : kind == DbExpressionKind.Multiply ? a * b : kind == DbExpressionKind.Divide ? a / b : a % b, type);
        }

        private static Regex Like(string pattern, string escape)
        {
            lock (LikeCache)
            {
                Regex regex;
                var cacheKey = escape + "\0" + pattern;
                if (LikeCache.TryGetValue(cacheKey, out regex)) return regex;
                var sb = new StringBuilder("^");
                for (int i = 0; i < pattern.Length; i++)
                {
                    char c = pattern[i];
                    int end;
                    if (!string.IsNullOrEmpty(escape) && c == escape[0] && i + 1 < pattern.Length) sb.Append(Regex.Escape(pattern[++i].ToString()));
                    else if (c == '%') sb.Append(".*");
                    else if (c == '_') sb.Append('.');
                    else if (c == '[' && (end = pattern.IndexOf(']', i + 1)) > i)
                    {
                        var set = pattern.Substring(i + 1, end - i - 1).Replace("\\", "\\\\");
                        sb.Append('[').Append(set).Append(']');
                        i = end;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                return LikeCache[cacheKey] = new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            }
        }

        private object Function(DbFunctionExpression f)
        {
            var name = f.Function.Name;
            if (f.Arguments.Count == 1 && IsCollection(f.Arguments[0]))
                return Aggregate(name, Coll(f.Arguments[0]), false, f.ResultType);
            // Store functions, those outside the Edm namespace, throw here, while SQL Server would
            // evaluate them.
            if (f.Function.NamespaceName != "Edm")
                throw new NotSupportedException("The in-memory SQL Server stand-in does not evaluate the store function " + f.Function.FullName + ".");
            switch (name)
            {
                case "CurrentDateTime": return DateTime.Now;
                case "CurrentUtcDateTime": return DateTime.UtcNow;
                case "CurrentDateTimeOffset": return DateTimeOffset.Now;
                case "NewGuid": return Guid.NewGuid();
            }
            var a = f.Arguments.Select(Eval).ToArray();
            if (a.Any(x => x == null)) return null;
            return Convert(Canonical(name, a), ClrType(f.ResultType));
        }

        private static object Canonical(string name, object[] a)
        {
            var s = a[0] as string;
            var d = a[0] is DateTime ? (DateTime)a[0] : default(DateTime);
            var d2 = a.Length > 1 && a[1] is DateTime ? (DateTime)a[1] : default(DateTime);
            const StringComparison ci = StringComparison.OrdinalIgnoreCase;
            switch (name)
            {
                case "Concat": return (string)a[0] + (string)a[1];
                case "Contains": return s.IndexOf((string)a[1], ci) >= 0;
                case "StartsWith": return s.StartsWith((string)a[1], ci);
                case "EndsWith": return s.EndsWith((string)a[1], ci);
                case "IndexOf": return ((string)a[1]).IndexOf(s, ci) + 1;
                // The SQL Server provider sends Length as LEN, which leaves out trailing spaces,
                // so on SQL Server "ab  " gives 2; s.Length counts the spaces and gives 4.
                case "Length": return s.Length;
                case "Substring":
                {
                    // SQL Server counts a start below 1 against the length, so SUBSTRING('abcd',
                    // 0, 2) gives 'a'; here start becomes max(0 - 1, 0) = 0 and the full length 2
                    // is kept, giving 'ab'.
                    int start = Math.Max(System.Convert.ToInt32(a[1]) - 1, 0), length = System.Convert.ToInt32(a[2]);
                    return start >= s.Length ? "" : s.Substring(start, Math.Min(length, s.Length - start));
                }
                case "Left": return s.Substring(0, Math.Min(System.Convert.ToInt32(a[1]), s.Length));
                case "Right": return s.Substring(s.Length - Math.Min(System.Convert.ToInt32(a[1]), s.Length));
                case "ToLower": return s.ToLowerInvariant();
                case "ToUpper": return s.ToUpperInvariant();
                case "Trim": return s.Trim(' ');
                case "LTrim": return s.TrimStart(' ');
                case "RTrim": return s.TrimEnd(' ');
                case "Reverse": return new string(s.Reverse().ToArray());
                case "Replace":
                    return ((string)a[1]).Length == 0 ? s : Regex.Replace(s, Regex.Escape((string)a[1]), ((string)a[2]).Replace("$", "$$"), RegexOptions.IgnoreCase);
                case "Year": return d.Year;
                case "Month": return d.Month;
                case "Day": return d.Day;
                case "Hour": return d.Hour;
                case "Minute": return d.Minute;
                case "Second": return d.Second;
                case "Millisecond": return d.Millisecond;
                case "DayOfYear": return d.DayOfYear;
                case "TruncateTime": return d.Date;
                case "AddYears": return d.AddYears(System.Convert.ToInt32(a[1]));
                case "AddMonths": return d.AddMonths(System.Convert.ToInt32(a[1]));
                case "AddDays": return d.AddDays(System.Convert.ToInt32(a[1]));
                case "AddHours": return d.AddHours(System.Convert.ToInt32(a[1]));
                case "AddMinutes": return d.AddMinutes(System.Convert.ToInt32(a[1]));
                case "AddSeconds": return d.AddSeconds(System.Convert.ToInt32(a[1]));
                case "AddMilliseconds": return d.AddMilliseconds(System.Convert.ToInt32(a[1]));
                // DATEDIFF counts the boundaries crossed between the two dates.
                case "DiffYears": return d2.Year - d.Year;
                case "DiffMonths": return d2.Year * 12 + d2.Month - d.Year * 12 - d.Month;
                case "DiffDays": return d2.Ticks / TimeSpan.TicksPerDay - d.Ticks / TimeSpan.TicksPerDay;
                case "DiffHours": return d2.Ticks / TimeSpan.TicksPerHour - d.Ticks / TimeSpan.TicksPerHour;
                case "DiffMinutes": return d2.Ticks / TimeSpan.TicksPerMinute - d.Ticks / TimeSpan.TicksPerMinute;
                case "DiffSeconds": return d2.Ticks / TimeSpan.TicksPerSecond - d.Ticks / TimeSpan.TicksPerSecond;
                case "DiffMilliseconds": return d2.Ticks / TimeSpan.TicksPerMillisecond - d.Ticks / TimeSpan.TicksPerMillisecond;
                case "CreateDateTime":
                    return new DateTime(System.Convert.ToInt32(a[0]), System.Convert.ToInt32(a[1]), System.Convert.ToInt32(a[2]),
                        System.Convert.ToInt32(a[3]), System.Convert.ToInt32(a[4]), 0).AddSeconds(System.Convert.ToDouble(a[5]));
                case "Abs": return a[0] is double || a[0] is float ? (object)Math.Abs(System.Convert.ToDouble(a[0])) : Math.Abs(System.Convert.ToDecimal(a[0]));
                case "Ceiling": return a[0] is double || a[0] is float ? (object)Math.Ceiling(System.Convert.ToDouble(a[0])) : Math.Ceiling(System.Convert.ToDecimal(a[0]));
                case "Floor": return a[0] is double || a[0] is float ? (object)Math.Floor(System.Convert.ToDouble(a[0])) : Math.Floor(System.Convert.ToDecimal(a[0]));
                case "Round":
                case "Truncate":
                {
                    // A negative digit count becomes 0 for Round here, so Round(125, -1) gives
                    // 125, while SQL Server's ROUND(125, -1) gives 130.
                    int digits = a.Length > 1 ? System.Convert.ToInt32(a[1]) : 0;
                    if (a[0] is double || a[0] is float)
                    {
                        double x = System.Convert.ToDouble(a[0]), scale = Math.Pow(10, digits);
                        return name == "Round" ? Math.Round(x, Math.Max(digits, 0), MidpointRounding.AwayFromZero) : Math.Truncate(x * scale) / scale;
                    }
                    decimal m = System.Convert.ToDecimal(a[0]), factor = (decimal)Math.Pow(10, digits);
                    return name == "Round" ? Math.Round(m, Math.Max(digits, 0), MidpointRounding.AwayFromZero) : Math.Truncate(m * factor) / factor;
                }
                case "Power": return Math.Pow(System.Convert.ToDouble(a[0]), System.Convert.ToDouble(a[1]));
                case "BitwiseAnd": return System.Convert.ToInt64(a[0]) & System.Convert.ToInt64(a[1]);
                case "BitwiseOr": return System.Convert.ToInt64(a[0]) | System.Convert.ToInt64(a[1]);
                case "BitwiseXor": return System.Convert.ToInt64(a[0]) ^ System.Convert.ToInt64(a[1]);
                case "BitwiseNot": return ~System.Convert.ToInt64(a[0]);
            }
            throw new NotSupportedException("The in-memory SQL Server stand-in does not evaluate the function Edm." + name + ".");
        }

        // ---- values ----

        internal static Type ClrType(TypeUsage type)
        {
            var primitive = type.EdmType as PrimitiveType;
            return primitive == null ? typeof(object) : primitive.ClrEquivalentType;
        }

        /// <summary>Converts a value to a CLR type as SQL's CAST does (fractions are cut off towards integral types).</summary>
        internal static object Convert(object value, Type type)
        {
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            // A date cast to a string takes .NET's invariant text form, not the form of SQL
            // Server's default CAST style for dates.
            if (type == typeof(string)) return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(Guid)) return value is string ? Guid.Parse((string)value) : value;
            if (type == typeof(DateTimeOffset) && value is DateTime) return new DateTimeOffset((DateTime)value);
            if (!(value is IConvertible) || !typeof(IConvertible).IsAssignableFrom(type)) return value;
            if (type != typeof(decimal) && type != typeof(double) && type != typeof(float) && type.IsPrimitive && (value is decimal || value is double || value is float))
                value = Math.Truncate(System.Convert.ToDecimal(value));
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private sealed class SortComparer : IComparer<object[]>
        {
            private readonly bool[] _ascending;
            public SortComparer(bool[] ascending) { _ascending = ascending; }

            public int Compare(object[] x, object[] y)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    int n = Cmp.Compare(x[i], y[i]);
                    if (n != 0) return _ascending[i] ? n : -n;
                }
                return 0;
            }
        }
    }

    /// <summary>Compares store values as SQL Server does: null first, numbers by value, strings case-insensitively
    /// without trailing spaces; rows and key arrays column by column.</summary>
    internal sealed class ValueComparer : IComparer<object>, IEqualityComparer<object>
    {
        private static bool IsNumber(object o)
        {
            return o is int || o is long || o is decimal || o is short || o is byte || o is double || o is float || o is sbyte || o is ushort || o is uint || o is ulong;
        }

        public int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            var sa = a as string;
            var sb = b as string;
            // Strings order by code unit after case folding, not by the linguistic order of SQL
            // Server's collation, so punctuation and accented letters can sort differently.
            if (sa != null && sb != null) return string.Compare(sa.TrimEnd(' '), sb.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
            if (IsNumber(a) && IsNumber(b))
            {
                if (a is double || a is float || b is double || b is float) return System.Convert.ToDouble(a).CompareTo(System.Convert.ToDouble(b));
                return System.Convert.ToDecimal(a).CompareTo(System.Convert.ToDecimal(b));
            }
            var ba = a as byte[];
            var bb = b as byte[];
            if (ba != null && bb != null)
            {
                for (int i = 0; i < Math.Min(ba.Length, bb.Length); i++)
                    if (ba[i] != bb[i]) return ba[i].CompareTo(bb[i]);
                return ba.Length.CompareTo(bb.Length);
            }
            // Guids fall through to their .NET ordering, while SQL Server orders uniqueidentifier
            // values by a different byte order, so results sorted by a Guid column can differ.
            return Comparer.Default.Compare(a, b);
        }

        public new bool Equals(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null;
            var ra = a as Row;
            var rb = b as Row;
            if (ra != null || rb != null)
                return ra != null && rb != null && ra.Count == rb.Count && ra.All(kv => rb.ContainsKey(kv.Key) && Equals(kv.Value, rb[kv.Key]));
            var ka = a as object[];
            var kb = b as object[];
            if (ka != null || kb != null)
                return ka != null && kb != null && ka.Length == kb.Length && ka.Select((x, i) => Equals(x, kb[i])).All(x => x);
            try { return Compare(a, b) == 0; }
            catch (ArgumentException) { return a.Equals(b); }
        }

        public int GetHashCode(object o)
        {
            if (o == null) return 0;
            var row = o as Row;
            if (row != null) return row.Aggregate(0, (h, kv) => h ^ (kv.Key.GetHashCode() * 31 + GetHashCode(kv.Value)));
            var key = o as object[];
            if (key != null) return key.Aggregate(17, (h, x) => h * 31 + GetHashCode(x));
            var s = o as string;
            if (s != null) return StringComparer.OrdinalIgnoreCase.GetHashCode(s.TrimEnd(' '));
            if (o is double || o is float) return System.Convert.ToDouble(o).GetHashCode();
            if (IsNumber(o)) return System.Convert.ToDecimal(o).GetHashCode();
            var bytes = o as byte[];
            return bytes != null ? bytes.Length : o.GetHashCode();
        }
    }
}
