#!/usr/bin/env bash
# Starts the whole site on http://127.0.0.1:8080/ : MariaDB (the SQL Server stand-in's database), the mail
# stand-in, fastcgi-mono-server4 and nginx, all on 127.0.0.1, with their files in .run/.
#   ./start.sh         build, then start everything (a new database is made and seeded on first start)
#   ./start.sh stop    stop what it started
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/.run
DB_PORT=3307 MAIL_PORT=2525 FCGI_PORT=9000 WEB_PORT=8080

stop() {
  for name in nginx fastcgi mail mariadb; do
    if [ -f "$RUN/$name.pid" ]; then
      kill "$(cat "$RUN/$name.pid")" 2>/dev/null || true
      rm -f "$RUN/$name.pid"
    fi
  done
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi

mkdir -p "$RUN/log" "$RUN/nginx" "$RUN/mail" "$ROOT/src/uploads"
dotnet build "$ROOT/src/BRARALOR.csproj" -nologo -v q >"$RUN/log/build.log" || { cat "$RUN/log/build.log"; exit 1; }

wait_port() { for _ in $(seq 1 120); do (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.5; done; echo "port $1 did not open" >&2; return 1; }

# Database
fresh=no
if [ ! -d "$RUN/mysql" ]; then
  mariadb-install-db --user=root --datadir="$RUN/mysql" --auth-root-authentication-method=socket >"$RUN/log/mariadb-install.log" 2>&1
  fresh=yes
fi
mariadbd --no-defaults --user=root --datadir="$RUN/mysql" --socket="$RUN/mysqld.sock" --pid-file="$RUN/mariadb.pid" \
  --bind-address=127.0.0.1 --port=$DB_PORT --sql-mode=MSSQL,STRICT_TRANS_TABLES,NO_ENGINE_SUBSTITUTION \
  --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --log-error="$RUN/log/mariadb.log" >"$RUN/log/mariadb.out" 2>&1 &
wait_port $DB_PORT
if [ $fresh = yes ]; then
  { echo "CREATE DATABASE braralor; CREATE USER 'braralor'@'127.0.0.1' IDENTIFIED BY 'braralor';"
    echo "GRANT ALL ON braralor.* TO 'braralor'@'127.0.0.1'; USE braralor;"
    cat "$ROOT/db/schema.sql" "$ROOT/db/seed.sql"; } | mariadb --socket="$RUN/mysqld.sock" -u root
fi

# Mail stand-in, with a certificate for localhost that the system (and so Mono) trusts
if [ ! -f "$RUN/mail.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" -addext "subjectAltName=DNS:localhost" \
    -keyout "$RUN/mail.key" -out "$RUN/mail.crt" 2>/dev/null
fi
if ! cmp -s "$RUN/mail.crt" /usr/local/share/ca-certificates/braralor-mail-localhost.crt; then
  cp "$RUN/mail.crt" /usr/local/share/ca-certificates/braralor-mail-localhost.crt
  update-ca-certificates >/dev/null 2>&1
  cert-sync --quiet /etc/ssl/certs/ca-certificates.crt >/dev/null 2>&1 || cert-sync /etc/ssl/certs/ca-certificates.crt >/dev/null
fi
/usr/bin/python3 "$ROOT/stubs/mail/smtp_server.py" $MAIL_PORT "$RUN/mail" "$RUN/mail.crt" "$RUN/mail.key" site@localhost mailpass \
  >"$RUN/log/mail.log" 2>&1 &
echo $! >"$RUN/mail.pid"
wait_port $MAIL_PORT

# ASP.NET on Mono behind nginx
fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:$FCGI_PORT >"$RUN/log/fastcgi.log" 2>&1 &
echo $! >"$RUN/fastcgi.pid"
cat >"$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/log/nginx-error.log;
events {}
http {
  access_log $RUN/log/nginx-access.log;
  client_body_temp_path $RUN/nginx/body; fastcgi_temp_path $RUN/nginx/fastcgi;
  proxy_temp_path $RUN/nginx/proxy; uwsgi_temp_path $RUN/nginx/uwsgi; scgi_temp_path $RUN/nginx/scgi;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$WEB_PORT;
    root $ROOT/src;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c "$RUN/nginx.conf"
wait_port $FCGI_PORT
wait_port $WEB_PORT
# The first request compiles the site's markup; wait for it to answer.
for _ in $(seq 1 120); do curl -s -o /dev/null -m 60 "http://127.0.0.1:$WEB_PORT/admin/login" && break; sleep 1; done
echo "Site: http://127.0.0.1:$WEB_PORT/   admin: http://127.0.0.1:$WEB_PORT/admin/login  (user admin, password admin123)"
echo "Mail sent by the site lands in $RUN/mail/"
