# Hosting on 127.0.0.1 shared by the serve-* scripts (sourced, not run): an ASP.NET site folder under
# fastcgi-mono-server4 behind nginx, the farm XML service stand-in and the other stand-ins. Each
# function takes the run folder first and keeps its pid files, nginx.conf and logs/ there.
#   host_stop RUN                              stop what an earlier start left running
#   host_build RUN PROJECT...                  dotnet build (output in RUN.build.log, shown on failure)
#   host_start_farm RUN PORT DATA              the farm stand-in on 127.0.0.1:PORT with the data file
#   host_start_standin RUN NAME PROGRAM ARG... another stand-in (NAME: passwordmanager, gatewayauth, radius)
#   host_start_site RUN SITE PORT FCGI_PORT [tls]
#                                              SITE (the folder) as the root application at 127.0.0.1:PORT
#                                              (with tls: https, with a self-signed certificate made in RUN)
#   host_wait RUN URL                          wait until the site answers URL, whatever the status
#                                              (the first request starts the site)

host_stop() {
	local run=$1 name pid pids=""
	if [ -f "$run/nginx.pid" ]; then
		pids=$(cat "$run/nginx.pid")
		nginx -p "$run" -c "$run/nginx.conf" -s stop 2>/dev/null || true
	fi
	for name in fastcgi farm passwordmanager gatewayauth radius; do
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

host_start_standin() {
	local run=$1 name=$2 program=$3
	shift 3
	mkdir -p "$run/logs"
	mono "$program" "$@" >"$run/logs/$name.log" 2>&1 &
	echo $! >"$run/$name.pid"
}

host_start_site() {
	local run=$1 site=$2 port=$3 fcgi_port=$4 listen="127.0.0.1:$3"
	mkdir -p "$run/logs" "$run/tmp"
	if [ "${5:-}" = tls ]; then
		openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=127.0.0.1 -keyout "$run/site.key" -out "$run/site.crt" 2>/dev/null
		listen="$listen ssl; ssl_certificate $run/site.crt; ssl_certificate_key $run/site.key"
	fi
	# Mono's default file watcher takes an inotify instance for each page and file it watches, and a site
	# watches some 50: a few sites at once reach the user's limit (128), and then a site misses changes to
	# its web.config. Its polling watcher takes none.
	MONO_MANAGED_WATCHER=1 fastcgi-mono-server4 /applications=/:"$site/" /socket=tcp:127.0.0.1:"$fcgi_port" >"$run/logs/fastcgi.log" 2>&1 &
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
		listen $listen;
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
		code=$(curl -s -k -o /dev/null -w '%{http_code}' "$url")
		if [ "$code" != 000 ] && [ "$code" != 502 ]; then
			return 0
		fi
		sleep 0.5
	done
	echo "No answer at $url; see $run/logs" >&2
	return 1
}
