/*
 * Keeps one entity type in a JSON file. Data loads the list lazily under _syncRoot, and each Add,
 * Remove or Update batch changes that cached list and then rewrites the whole file through Commit.
 * Entities are matched by their Id property values, read by reflection. Add numbers any entity
 * whose Id is zero as one above the current maximum. Refresh reads the file again instead of the
 * cached list, so it copies the saved values onto an entity. I/O, access and JSON errors on read
 * or write come out as JsonFileException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Groupdocs.Data.Json
{
    /// <summary>
    /// Repository of one entity type kept in a JSON file. The file is read on first use;
    /// Add, Remove and Update save it at once. Entities are matched by their Id property.
    /// </summary>
    public class JsonRepository<T> : IRepository<T> where T : class
    {
        /// <summary>
        /// The entity type's name plus ".json", e.g. "UserEmail.json" for UserEmail.
        /// </summary>
        public static readonly string FileName = typeof(T).Name + ".json";

        /// <summary>
        /// Ignoring reference loops lets entities with navigation properties that point back to
        /// their parent be written without a serializer error.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
        /// <summary>
        /// Looked up once for each closed type T; every match, Id assignment and Get goes through
        /// it.
        /// </summary>
        private static readonly System.Reflection.PropertyInfo IdProperty = typeof(T).GetProperty("Id");

        /// <summary>
        /// One lock guards the cached list and the file for every member; it is protected, so
        /// subclasses can take the same lock.
        /// </summary>
        protected readonly object _syncRoot = new object();
        private readonly string _filePath;
        /// <summary>
        /// Null until Data first reads the file, then it is the list that every later change edits.
        /// </summary>
        private List<T> _data;

        public JsonRepository(string filePath)
        {
            _filePath = filePath;
        }

        /// <summary>
        /// The entities of the file.
        /// </summary>
        /// <exception cref="JsonFileException">The file cannot be read.</exception>
        protected List<T> Data
        {
            get
            {
                lock (_syncRoot)
                {
                    // The file is read only once, so later changes to the file by others are not
                    // seen here; only Refresh reads it again.
                    return _data ?? (_data = Load());
                }
            }
        }

        public void Commit()
        {
            lock (_syncRoot)
            {
                try
                {
                    // GetFullPath turns a bare file name into a path with a directory, and
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
                    File.WriteAllText(_filePath, JsonConvert.SerializeObject(Data, Formatting.Indented, Settings));
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException)
                {
                    throw new JsonFileException("Unable to write " + _filePath, e);
                }
            }
        }

        public void Refresh(T entity)
        {
            lock (_syncRoot)
            {
                // Load is called instead of Data, so the comparison uses what is on disk and
                // ignores unsaved changes in the cached list. Equals on boxed Ids needs the same
                // type and value.
                var stored = Load().FirstOrDefault(e => Equals(IdOf(e), IdOf(entity)));
                if (stored != null)
                {
                    // A round trip through JSON copies the stored values into the caller's own
                    // instance; when no stored entity has the Id, the entity is left unchanged.
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(stored, Settings), entity);
                }
            }
        }

        public bool Add(T entity)
        {
            return Add(new[] { entity });
        }

        public bool Add(IEnumerable<T> entities)
        {
            lock (_syncRoot)
            {
                foreach (var entity in entities)
                {
                    // Convert.ToDecimal turns a null Id into 0, so a null Id is also numbered as
                    // new.
                    if (Convert.ToDecimal(IdOf(entity)) == 0)
                    {
                        // With stored Ids 3 and 7, the next Id is 8; with an empty list,
                        // DefaultIfEmpty gives 0 and the next Id is 1. Each entity is added before
                        // the next one is numbered, so two new entities get 8 and 9.
                        var next = Data.Select(e => Convert.ToDecimal(IdOf(e))).DefaultIfEmpty(0).Max() + 1;
                        IdProperty.SetValue(entity, Convert.ChangeType(next, IdProperty.PropertyType));
                    }
                    Data.Add(entity);
                }
                // One file write per batch, not one per entity.
                Commit();
                return true;
            }
        }

        public bool Remove(T entity)
        {
            return Remove(new[] { entity });
        }

        public bool Remove(IEnumerable<T> entities)
        {
            lock (_syncRoot)
            {
                // The input is copied first, so the removals still work when the caller passes a
                // sequence built over this same list.
                foreach (var entity in entities.ToList())
                {
                    // Drops every stored entry with a matching Id; an Id with no match changes
                    // nothing.
                    Data.RemoveAll(e => Equals(IdOf(e), IdOf(entity)));
                }
                Commit();
                return true;
            }
        }

        public bool Update(T entity)
        {
            return Update(new[] { entity });
        }

        public bool Update(IEnumerable<T> entities)
        {
            lock (_syncRoot)
            {
                foreach (var entity in entities)
                {
                    // Replaces the stored entry in place, so the entity keeps its position in the
                    // file.
                    var index = Data.FindIndex(e => Equals(IdOf(e), IdOf(entity)));
                    if (index < 0)
                    {
                        // Returns false at the first entity whose Id is not stored, before Commit
                        // runs.
                        return false;
                    }
                    Data[index] = entity;
                }
                Commit();
                return true;
            }
        }

        public T Get(decimal id)
        {
            lock (_syncRoot)
            {
                // Both sides are compared as decimals, so entities with long or decimal Ids are
                // found by the same value.
                return Data.FirstOrDefault(e => Convert.ToDecimal(IdOf(e)) == id);
            }
        }

        public T Get(long id)
        {
            return Get((decimal)id);
        }

        private static object IdOf(T entity)
        {
            return IdProperty.GetValue(entity);
        }

        private List<T> Load()
        {
            try
            {
                // A missing file and a file holding the JSON literal null both give an empty list.
                return File.Exists(_filePath)
                    ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(_filePath), Settings) ?? new List<T>()
                    : new List<T>();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException)
            {
                throw new JsonFileException("Unable to read " + _filePath, e);
            }
        }
    }
}
