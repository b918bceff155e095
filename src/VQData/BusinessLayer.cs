using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Web.Script.Serialization;

namespace VQData
{
    /// <summary>Read and write layer: the read layer plus the admin handlers' list, delete and tree helpers.</summary>
    public class BusinessLayer<TContext> : UILayer<TContext> where TContext : DataContext, new()
    {
        /// <summary>All rows, projected.</summary>
        public IList<object> List<T>(Expression<Func<T, object>> selector) where T : class
        {
            return context.GetTable<T>().Select(selector).ToList();
        }

        /// <summary>Rows filtered by where, sorted by a Dynamic LINQ orderBy, paged when skip/take are given, then projected.</summary>
        public IList<object> List<T>(int? skip, int? take, Expression<Func<T, bool>> where, string orderBy, Expression<Func<T, object>> selector) where T : class
        {
            IQueryable<T> query = context.GetTable<T>();
            if (where != null) query = query.Where(where);
            if (!string.IsNullOrEmpty(orderBy)) query = query.OrderBy(orderBy);
            if (skip.HasValue) query = query.Skip(skip.Value);
            if (take.HasValue) query = query.Take(take.Value);
            return query.Select(selector).ToList();
        }

        public T Deserialize<T>(string json) where T : class
        {
            return new JavaScriptSerializer().Deserialize<T>(json);
        }

        public T InsertOrUpdate<T>(string json) where T : class
        {
            return InsertOrUpdate(Deserialize<T>(json));
        }

        /// <summary>Saves a node of a self-referencing tree: a parent of 0, the node itself or one of its descendants becomes null.</summary>
        public T InsertOrUpdateRecursive<T>(T entity, string parentColumn) where T : class
        {
            var parent = Columns<T>().First(m => m.Name == parentColumn);
            var id = KeyMember<T>().MemberAccessor.GetBoxedValue(entity);
            var parentId = parent.MemberAccessor.GetBoxedValue(entity);
            if (parentId != null && (parentId.Equals(0) || Descendants<T>(id, parent).Concat(new[] { id }).Contains(parentId)))
            {
                object target = entity;
                parent.MemberAccessor.SetBoxedValue(ref target, null);
            }
            return InsertOrUpdate(entity);
        }

        public void Delete<T>(string id) where T : class
        {
            var row = Find<T>(id);
            if (row == null) return;
            context.GetTable<T>().DeleteOnSubmit(row);
            context.SubmitChanges();
        }

        /// <summary>Deletes the row and every row below it in the tree.</summary>
        public void DeleteRecursive<T>(string id, string parentColumn) where T : class
        {
            var row = Find<T>(id);
            if (row == null) return;
            var key = KeyMember<T>().MemberAccessor.GetBoxedValue(row);
            foreach (var child in Descendants<T>(key, Columns<T>().First(m => m.Name == parentColumn)))
                context.GetTable<T>().DeleteOnSubmit(Find<T>(child));
            context.GetTable<T>().DeleteOnSubmit(row);
            context.SubmitChanges();
        }

        /// <summary>Turns the boolean column of the row with that key on or off.</summary>
        public void LockUnLock<T>(string id, string column) where T : class
        {
            var row = Find<T>(id);
            if (row != null) Set(row, column, old => !true.Equals(old));
        }

        /// <summary>Options of a select or checkbox list: {id, title, parent, check} for each row.</summary>
        public IList<object> RenderArray<T>(string valueColumn, string textColumn, string parentColumn, IList<object> selected, Expression<Func<T, bool>> where = null) where T : class
        {
            IQueryable<T> query = context.GetTable<T>();
            if (where != null) query = query.Where(where);
            var list = new List<object>();
            foreach (var row in query.ToList())
            {
                var id = GetValue(row, valueColumn);
                list.Add(new Dictionary<string, object>
                {
                    { "id", id },
                    { "title", GetValue(row, textColumn) },
                    { "parent", parentColumn == null ? null : GetValue(row, parentColumn) },
                    { "check", selected != null && selected.Any(s => s != null && id != null && s.ToString() == id.ToString()) }
                });
            }
            return list;
        }

        /// <summary>Links from the root of the tree down to the row with that key, joined by separator.</summary>
        public string TreeReverse<T>(object id, string parentColumn, string titleColumn, string url, string separator) where T : class
        {
            var links = new List<string>();
            var row = Find<T>(id);
            while (row != null)
            {
                links.Insert(0, "<a href=" + url + GetValue(row, KeyMember<T>().Name) + ">" + System.Web.HttpUtility.HtmlEncode(GetValue(row, titleColumn)) + "</a>");
                row = Find<T>(GetValue(row, parentColumn));
            }
            return string.Join(separator, links);
        }

        /// <summary>Keys of every row below the given key, following parentColumn.</summary>
        private List<object> Descendants<T>(object id, System.Data.Linq.Mapping.MetaDataMember parent) where T : class
        {
            var found = new List<object>();
            var key = KeyMember<T>();
            if (id == null || id.Equals(0)) return found;
            foreach (var child in FindBy<T>(parent, id).ToList())
            {
                var childId = key.MemberAccessor.GetBoxedValue(child);
                if (found.Contains(childId)) continue;
                found.Add(childId);
                found.AddRange(Descendants<T>(childId, parent).Where(d => !found.Contains(d)).ToList());
            }
            return found;
        }
    }
}
