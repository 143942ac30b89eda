# Sourced by scripts/test and scripts/start: installs what a fresh machine lacks and starts
# PostgreSQL on 127.0.0.1:5432.

need() {
    local missing=()
    for package in "$@"; do
        dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
    done
    if [ ${#missing[@]} -gt 0 ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${missing[@]}"
    fi
}

start_database() {
    pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
    su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres'\""
}

# load DATABASE FILE...: runs each SQL file in the database, stopping at the first error.
load() {
    local database=$1
    shift
    for file in "$@"; do
        su postgres -c "psql -q -v ON_ERROR_STOP=1 -d $database" < "$file"
    done
}
