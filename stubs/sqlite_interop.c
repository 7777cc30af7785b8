/* Stand-in for SQLite.Interop (System.Data.SQLite's native part), which is served for x64 only:
   the *_interop entry points that System.Data.SQLite calls, over Debian's libsqlite3. */
#include <string.h>
#include <sqlite3.h>

static int len_of(const char *s) { return s ? (int)strlen(s) : 0; }

static void charindex(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
  const char *needle = (const char *)sqlite3_value_text(argv[0]);
  const char *haystack = (const char *)sqlite3_value_text(argv[1]);
  int start = argc > 2 ? sqlite3_value_int(argv[2]) : 1, pos = 1;
  const char *p = haystack, *found;
  if (!needle || !haystack) { sqlite3_result_null(ctx); return; }
  for (; *p && pos < start; p++) if ((*p & 0xC0) != 0x80) pos++;
  if (!(found = strstr(p, needle))) { sqlite3_result_int(ctx, 0); return; }
  for (; p < found; p++) if ((*p & 0xC0) != 0x80) pos++;
  sqlite3_result_int(ctx, pos);
}

static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
  sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

int sqlite3_open_interop(const char *filename, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
  int rc = sqlite3_open_v2(filename, db, flags, vfs);
  if (rc == SQLITE_OK && extFuncs) {
    sqlite3_create_function(*db, "charindex", 2, SQLITE_UTF8, 0, charindex, 0, 0);
    sqlite3_create_function(*db, "charindex", 3, SQLITE_UTF8, 0, charindex, 0, 0);
    sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
  }
  return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }
int sqlite3_malloc_size_interop(void *p) { return (int)sqlite3_msize(p); }

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int nBytes, sqlite3_stmt **stmt, const char **tail, int *nRemain)
{
  int rc = sqlite3_prepare_v2(db, sql, nBytes, stmt, tail);
  *nRemain = nBytes - (int)(*tail - sql);
  return rc;
}

const char *sqlite3_errmsg_interop(sqlite3 *db, int *len)
{
  const char *s = sqlite3_errmsg(db);
  *len = len_of(s);
  return s;
}

#define COLUMN_GETTER(name, call) \
  const char *name(sqlite3_stmt *stmt, int i, int *len) { const char *s = (const char *)call(stmt, i); *len = len_of(s); return s; }
COLUMN_GETTER(sqlite3_column_name_interop, sqlite3_column_name)
COLUMN_GETTER(sqlite3_column_decltype_interop, sqlite3_column_decltype)
COLUMN_GETTER(sqlite3_column_text_interop, sqlite3_column_text)
COLUMN_GETTER(sqlite3_column_database_name_interop, sqlite3_column_database_name)
COLUMN_GETTER(sqlite3_column_table_name_interop, sqlite3_column_table_name)
COLUMN_GETTER(sqlite3_column_origin_name_interop, sqlite3_column_origin_name)
COLUMN_GETTER(sqlite3_bind_parameter_name_interop, sqlite3_bind_parameter_name)

const char *sqlite3_value_text_interop(sqlite3_value *v, int *len)
{
  const char *s = (const char *)sqlite3_value_text(v);
  *len = len_of(s);
  return s;
}

int sqlite3_create_function_interop(sqlite3 *db, const char *name, int nArgs, int nType, void *pvUser,
  void (*func)(sqlite3_context *, int, sqlite3_value **), void (*step)(sqlite3_context *, int, sqlite3_value **),
  void (*final)(sqlite3_context *), int needCollSeq)
{
  return sqlite3_create_function(db, name, nArgs, nType, pvUser, func, step, final);
}

int sqlite3_table_column_metadata_interop(sqlite3 *db, const char *dbName, const char *tblName, const char *colName,
  const char **dataType, const char **collSeq, int *notNull, int *primaryKey, int *autoInc, int *dtLen, int *csLen)
{
  int rc;
  *dataType = *collSeq = 0;
  rc = sqlite3_table_column_metadata(db, dbName, tblName, colName, dataType, collSeq, notNull, primaryKey, autoInc);
  *dtLen = len_of(*dataType);
  *csLen = len_of(*collSeq);
  return rc;
}

const char *interop_libversion(void) { return sqlite3_libversion(); }
const char *interop_sourceid(void) { return sqlite3_sourceid(); }
int interop_compileoption_used(const char *name) { return sqlite3_compileoption_used(name); }
const char *interop_compileoption_get(int n) { return sqlite3_compileoption_get(n); }
