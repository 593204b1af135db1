# Sourced (. stubs/postgres.sh): starts a throwaway PostgreSQL server on 127.0.0.1, installing Debian's
# postgresql where it is missing, and exports PGHOST, PGPORT, PGUSER and PGDATABASE for it.
ls /usr/lib/postgresql/*/bin/pg_ctl >/dev/null 2>&1 || { apt-get update && apt-get install -y postgresql; }
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | tail -n 1)
PGDIR=$(mktemp -d)
chown postgres "$PGDIR"
export PGHOST=127.0.0.1 PGPORT=${PGPORT:-5433} PGUSER=postgres PGDATABASE=postgres
su postgres -c "$PGBIN/initdb -A trust -E UTF8 -D $PGDIR/data >/dev/null && $PGBIN/pg_ctl -w -D $PGDIR/data -l $PGDIR/log -o '-h 127.0.0.1 -p $PGPORT -k $PGDIR' start"
