#!/bin/bash
# Starts the GetUserInfoFromAD web service in IIS's place: the directory stand-in, then
# mono-fastcgi-server4 behind nginx on 127.0.0.1:8080. Needs root (slapd on port 389, /etc/hosts).
set -e
APP="$(cd "$(dirname "$0")" && pwd)"
RUN=/tmp/userrequests/host
dotnet build "$APP/Utilities.csproj" -v q -nologo
bash "$APP/../stubs/directory/start.sh"
# Stops the host that this script started before, where each pid still names it.
for name in fastcgi nginx; do
	pid=$(cat "$RUN/$name.pid" 2>/dev/null) && grep -qs -e fastcgi-mono-server4 -e "$RUN" /proc/$pid/cmdline && kill $pid && sleep 1
done
mkdir -p "$RUN"
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
	access_log $RUN/nginx-access.log;
	server {
		listen 127.0.0.1:8080;
		location / {
			root $APP;
			fastcgi_pass 127.0.0.1:9000;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
CONF
setsid fastcgi-mono-server4 /applications=/:"$APP" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf"
URL=http://127.0.0.1:8080/GetUserInfoFromAD.asmx
for i in $(seq 60); do
	curl -sf "$URL?wsdl" > /dev/null && echo "GetUserInfoFromAD is up at $URL" && exit 0
	sleep 1
done
echo "GetUserInfoFromAD did not answer at $URL; see $RUN" >&2
exit 1
