#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:8080: database, stand-ins, fastcgi-mono-server4 and nginx.
# RESET_DB=1 makes the database anew from src/Database.
source "$(dirname "$0")/scripts/setup.sh"

pkill -f fastcgi-mono-server4 || true
[ -f run/nginx.pid ] && nginx -c "$ROOT/run/nginx.conf" -s stop 2>/dev/null || true
sleep 1

if [ -n "$RESET_DB" ] || ! su postgres -c "psql -qtAc \"select 1 from pg_database where datname = 'cap'\"" | grep -q 1; then
    make_db cap src/Database/sampledata.sql
fi

start_gateway 8090 "$ROOT/run/sms-outbox.txt"

nohup fastcgi-mono-server4 --applications=/:"$ROOT/src" --socket=tcp:127.0.0.1:9000 \
    --logfile="$ROOT/run/fastcgi.log" --loglevels=Standard > run/fastcgi.out 2>&1 &

cat > run/nginx.conf <<CONF
pid $ROOT/run/nginx.pid;
error_log $ROOT/run/nginx-error.log;
events {}
http {
    access_log $ROOT/run/nginx-access.log;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:8080;
        location / {
            root $ROOT/src;
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
nginx -c "$ROOT/run/nginx.conf"
echo "SMS gateway stand-in: http://127.0.0.1:8090, its outbox $ROOT/run/sms-outbox.txt"
echo "GSM modem stand-in: its outbox /tmp/cap-gsm-outbox.txt"
echo "E-mail goes to the pickup folder /tmp/cap-mail (one .eml file a mail)"
echo "The site: http://127.0.0.1:8080/Login.aspx"
