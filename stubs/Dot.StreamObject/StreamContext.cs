// Replacement for the outside library Dot.StreamObject, which cannot be had: one connection to
// the database that DbName names in the connection strings. It opens on first use; a writable
// context works inside one transaction, and Close rolls back what was not committed.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Npgsql;

namespace Dot.StreamObject
{
    public class StreamContext
    {
        private NpgsqlConnection _Connection;
        private NpgsqlTransaction _Transaction;

        public string DbName { get; set; } = "";
        public bool Writeable { get; set; }
        public string LOGON_LANG { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";

        public EntityContainer DoAsEntityContainer(CriteriaRetrieve criteria)
        {
            var container = new EntityContainer();
            using (var command = Command(criteria.SqlString, criteria.Parameters))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var entity = (EntityObject)Activator.CreateInstance(criteria.EntityType);
                    Fill(entity, reader);
                    container.Add(entity);
                }
            }

            return container;
        }

        /// <summary>The first row, or null when there is none.</summary>
        public EntityObject DoAsEntity(CriteriaRetrieve criteria)
        {
            var container = DoAsEntityContainer(criteria);
            return container.Count == 0 ? null : container[0];
        }

        /// <summary>Loads the row of the entity's primary key; IsPersistent tells if it was found.</summary>
        public void DoRetrieveObject(EntityObject entity)
        {
            var columns = EntityObject.Columns(entity.GetType());
            var parameters = new List<object>();
            string sql = "SELECT " + string.Join(", ", columns.Select(c => c.Value.ColumnName)) +
                " FROM " + EntityObject.TableName(entity.GetType()) + " WHERE " + KeyClause(entity, parameters);
            entity.IsPersistent = false;
            using (var command = Command(sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    Fill(entity, reader);
                }
            }
        }

        /// <summary>Inserts the entity when it is not persistent, else updates its row by key.</summary>
        public void SaveChanges(EntityObject entity)
        {
            var columns = EntityObject.Columns(entity.GetType());
            var parameters = new List<object>();
            string table = EntityObject.TableName(entity.GetType());
            string sql;
            if (entity.IsPersistent)
            {
                var sets = columns.Where(c => c.Value.Primary != "True")
                    .Select(c => c.Value.ColumnName + " = " + Parameter(parameters, c.Key.GetValue(entity))).ToList();
                sql = "UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + KeyClause(entity, parameters);
            }
            else
            {
                var values = columns.Select(c => Parameter(parameters, c.Key.GetValue(entity))).ToList();
                sql = "INSERT INTO " + table + " (" + string.Join(", ", columns.Select(c => c.Value.ColumnName)) +
                    ") VALUES (" + string.Join(", ", values) + ")";
            }

            Execute(sql, parameters);
            entity.IsPersistent = true;
        }

        public void DoDeleteObject(EntityObject entity)
        {
            var parameters = new List<object>();
            Execute("DELETE FROM " + EntityObject.TableName(entity.GetType()) + " WHERE " + KeyClause(entity, parameters), parameters);
            entity.IsPersistent = false;
        }

        /// <summary>Runs a SELECT whose parameters come as name and value in turn.</summary>
        public DataTable DoAsDataTable(string sql, params object[] nameValues)
        {
            var table = new DataTable();
            using (var command = Command(sql, nameValues))
            using (var reader = command.ExecuteReader())
            {
                table.Load(reader);
            }

            // PostgreSQL folds unquoted names to lower case; the callers name columns in upper case.
            foreach (DataColumn column in table.Columns)
            {
                column.ColumnName = column.ColumnName.ToUpperInvariant();
            }

            return table;
        }

        public void Commit()
        {
            if (_Transaction != null)
            {
                _Transaction.Commit();
                _Transaction = null;
            }
        }

        public void RollBack()
        {
            if (_Transaction != null)
            {
                _Transaction.Rollback();
                _Transaction = null;
            }
        }

        public void Close()
        {
            if (_Connection != null)
            {
                RollBack();
                _Connection.Close();
                _Connection = null;
            }
        }

        private int Execute(string sql, IList<object> nameValues)
        {
            using (var command = Command(sql, nameValues))
            {
                return command.ExecuteNonQuery();
            }
        }

        private NpgsqlCommand Command(string sql, IList<object> nameValues)
        {
            if (_Connection == null)
            {
                _Connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[DbName].ConnectionString);
                _Connection.Open();
            }

            if (Writeable && _Transaction == null)
            {
                _Transaction = _Connection.BeginTransaction();
            }

            var command = new NpgsqlCommand(sql, _Connection, _Transaction);
            for (int i = 0; i + 1 < nameValues.Count; i += 2)
            {
                var value = nameValues[i + 1];
                // An unset date is stored as NULL.
                if (value == null || value is DateTime date && date == DateTime.MinValue)
                {
                    value = DBNull.Value;
                }

                command.Parameters.AddWithValue((string)nameValues[i], value);
            }

            return command;
        }

        internal static string Parameter(List<object> parameters, object value)
        {
            string name = "@p" + parameters.Count / 2;
            parameters.Add(name);
            parameters.Add(value);
            return name;
        }

        private static string KeyClause(EntityObject entity, List<object> parameters)
        {
            return string.Join(" AND ", EntityObject.Columns(entity.GetType()).Where(c => c.Value.Primary == "True")
                .Select(c => c.Value.ColumnName + " = " + Parameter(parameters, c.Key.GetValue(entity))));
        }

        private static void Fill(EntityObject entity, IDataRecord record)
        {
            foreach (var column in EntityObject.Columns(entity.GetType()))
            {
                int ordinal = record.GetOrdinal(column.Value.ColumnName);
                if (!record.IsDBNull(ordinal))
                {
                    column.Key.SetValue(entity, Convert.ChangeType(record.GetValue(ordinal), column.Key.PropertyType));
                }
            }

            entity.IsPersistent = true;
        }
    }
}
