# Hosting on 127.0.0.1 shared by the serve-* scripts (sourced, not run): an ASP.NET site folder under
# fastcgi-mono-server4 behind nginx, and the farm XML service stand-in. Each function takes the run
# folder first and keeps its pid files, nginx.conf and logs/ there.
#   host_stop RUN                              stop what an earlier start left running
#   host_build RUN PROJECT...                  dotnet build (output in RUN.build.log, shown on failure)
#   host_start_farm RUN PORT DATA              the farm stand-in on 127.0.0.1:PORT with the data file
#   host_start_site RUN SITE PORT FCGI_PORT    SITE (the folder) as the root application at 127.0.0.1:PORT
#   host_wait RUN URL                          wait until the site answers URL, whatever the status
#                                              (the first request starts the site)

host_stop() {
	local run=$1 name pid pids=""
	if [ -f "$run/nginx.pid" ]; then
		pids=$(cat "$run/nginx.pid")
		nginx -p "$run" -c "$run/nginx.conf" -s stop 2>/dev/null || true
	fi
	for name in fastcgi farm; do
		if [ -f "$run/$name.pid" ]; then
			pids="$pids $(cat "$run/$name.pid")"
			kill "$(cat "$run/$name.pid")" 2>/dev/null || true
			rm -f "$run/$name.pid"
		fi
	done
	# wait (5 s at most each) for them to end, so that their ports are free again
	for pid in $pids; do
		for _ in $(seq 1 50); do
			kill -0 "$pid" 2>/dev/null || break
			sleep 0.1
		done
	done
}

host_build() {
	local run=$1 project
	shift
	mkdir -p "$(dirname "$run")"
	: >"$run.build.log"
	for project in "$@"; do
		dotnet build -nologo -v q "$project" >>"$run.build.log" 2>&1 || { cat "$run.build.log"; return 1; }
	done
}

host_start_farm() {
	local run=$1 port=$2 data=$3
	mkdir -p "$run/logs"
	mono "$root/stubs/farmservice/bin/Debug/FarmService.exe" --port "$port" --data "$data" >"$run/logs/farm.log" 2>&1 &
	echo $! >"$run/farm.pid"
}

host_start_site() {
	local run=$1 site=$2 port=$3 fcgi_port=$4
	mkdir -p "$run/logs" "$run/tmp"
	fastcgi-mono-server4 /applications=/:"$site/" /socket=tcp:127.0.0.1:"$fcgi_port" >"$run/logs/fastcgi.log" 2>&1 &
	echo $! >"$run/fastcgi.pid"
	cat >"$run/nginx.conf" <<EOF
pid $run/nginx.pid;
error_log $run/logs/nginx-error.log;
events {}
http {
	access_log $run/logs/nginx-access.log;
	client_body_temp_path $run/tmp/body;
	fastcgi_temp_path $run/tmp/fastcgi;
	proxy_temp_path $run/tmp/proxy;
	uwsgi_temp_path $run/tmp/uwsgi;
	scgi_temp_path $run/tmp/scgi;
	server {
		listen 127.0.0.1:$port;
		root $site;
		location / {
			fastcgi_pass 127.0.0.1:$fcgi_port;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
EOF
	nginx -p "$run" -c "$run/nginx.conf"
}

host_wait() {
	local run=$1 url=$2 code
	for _ in $(seq 1 240); do
		code=$(curl -s -o /dev/null -w '%{http_code}' "$url")
		if [ "$code" != 000 ] && [ "$code" != 502 ]; then
			return 0
		fi
		sleep 0.5
	done
	echo "No answer at $url; see $run/logs" >&2
	return 1
}
