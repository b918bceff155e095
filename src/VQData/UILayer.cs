using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;

namespace VQData
{
    /// <summary>
    /// Read layer over one LINQ to SQL context that it creates itself. Entities are reached
    /// through GetTable, so either context reads any mapped table.
    /// </summary>
    public class UILayer<TContext> where TContext : DataContext, new()
    {
        protected readonly TContext context = new TContext();

        /// <summary>All rows of T, as a deferred query.</summary>
        public IQueryable<T> List<T>() where T : class
        {
            return context.GetTable<T>();
        }

        /// <summary>The first row that matches, or null.</summary>
        public T Get<T>(Expression<Func<T, bool>> predicate) where T : class
        {
            return context.GetTable<T>().Where(predicate).FirstOrDefault();
        }

        /// <summary>The projection of the first row that matches, or null. The projection is the query's last
        /// step, so LINQ to SQL runs the calls in it that SQL has no words for (Path.GetExtension, Decrypt) on the row it read.</summary>
        public object Get<T>(Expression<Func<T, bool>> predicate, Expression<Func<T, object>> selector) where T : class
        {
            var sql = new NullOrEmptyInSql();
            return context.GetTable<T>().Where(predicate).Take(1).Select((Expression<Func<T, object>>)sql.Visit(selector)).AsEnumerable().FirstOrDefault();
        }

        /// <summary>Writes string.IsNullOrEmpty(x) as (x == null || x == ""), which Mono's LINQ to SQL can put into SQL.</summary>
        private class NullOrEmptyInSql : ExpressionVisitor
        {
            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                if (node.Method.DeclaringType != typeof(string) || node.Method.Name != "IsNullOrEmpty") return base.VisitMethodCall(node);
                var value = Visit(node.Arguments[0]);
                return Expression.OrElse(Expression.Equal(value, Expression.Constant(null, typeof(string))), Expression.Equal(value, Expression.Constant(string.Empty)));
            }
        }

        /// <summary>A property of an object by name; null when the object or the property is missing.</summary>
        public object GetValue(object obj, string propertyName)
        {
            if (obj == null) return null;
            var property = obj.GetType().GetProperty(propertyName);
            return property == null ? null : property.GetValue(obj, null);
        }

        public void RenderWrite(object obj)
        {
            BRARALOR.common.Core.RenderWrite(obj);
        }

        /// <summary>Inserts the entity when its key is unset or not found, else copies it onto the stored row; returns the saved row.</summary>
        public T InsertOrUpdate<T>(T entity) where T : class
        {
            var table = context.GetTable<T>();
            var key = KeyMember<T>();
            var keyValue = key.MemberAccessor.GetBoxedValue(entity);
            var stored = IsDefault(keyValue) ? null : Find<T>(keyValue);
            if (stored == null)
            {
                table.InsertOnSubmit(entity);
                stored = entity;
            }
            else if (!ReferenceEquals(stored, entity))
            {
                object target = stored;
                foreach (var member in Columns<T>())
                    member.MemberAccessor.SetBoxedValue(ref target, member.MemberAccessor.GetBoxedValue(entity));
            }
            context.SubmitChanges();
            return stored;
        }

        /// <summary>Sets one column of the row with that key.</summary>
        public void Update<T>(object id, string column, object value) where T : class
        {
            var row = Find<T>(id);
            if (row != null) Set(row, column, old => value);
        }

        /// <summary>Sets one column of a stored row to what value makes of its current value, and submits.</summary>
        protected void Set<T>(T row, string column, Func<object, object> value) where T : class
        {
            object target = row;
            var member = Columns<T>().First(m => m.Name == column);
            member.MemberAccessor.SetBoxedValue(ref target, ChangeType(value(member.MemberAccessor.GetBoxedValue(row)), member.Type));
            context.SubmitChanges();
        }

        public void Dispose()
        {
            context.Dispose();
        }

        protected MetaDataMember KeyMember<T>()
        {
            return context.Mapping.GetMetaType(typeof(T)).IdentityMembers.Single();
        }

        protected System.Collections.Generic.IEnumerable<MetaDataMember> Columns<T>()
        {
            return context.Mapping.GetMetaType(typeof(T)).PersistentDataMembers.Where(m => !m.IsAssociation);
        }

        /// <summary>The row whose key equals id, converted from the request's text to the key's type.</summary>
        protected T Find<T>(object id) where T : class
        {
            var key = KeyMember<T>();
            return ChangeType(id, key.Type) == null ? null : FindBy<T>(key, id).FirstOrDefault();
        }

        /// <summary>Rows whose column equals value (null included), as a query.</summary>
        protected IQueryable<T> FindBy<T>(MetaDataMember member, object value) where T : class
        {
            var row = Expression.Parameter(typeof(T), "row");
            var body = Expression.Equal(Expression.Property(row, member.Name), Expression.Constant(ChangeType(value, member.Type), member.Type));
            return context.GetTable<T>().Where(Expression.Lambda<Func<T, bool>>(body, row));
        }

        protected static object ChangeType(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || (value is string && target != typeof(string) && ((string)value).Length == 0)) return null;
            return target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target);
        }

        private static bool IsDefault(object keyValue)
        {
            return keyValue == null || keyValue.Equals(0) || keyValue.Equals(string.Empty);
        }
    }
}
