#!/bin/bash
# Builds the program, starts PostgreSQL and then Apache with mod_mono on 127.0.0.1, and prints the URL.
# PORT (default 8080) chooses the port.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
RUN=/tmp/dalraro-apache
dotnet build src/dalraro.csproj
bash .ci/db
# Apache runs as www-data: its run folder and the mail folder (NetOpenX.PostaDizini) are given to it.
MAIL=$(sed -n 's/.*key="NetOpenX.PostaDizini" value="\([^"]*\)".*/\1/p' web/Web.config)
mkdir -p $RUN "$MAIL"
chown -R www-data:www-data $RUN "$MAIL"
cat > $RUN/httpd.conf <<CONF
ServerRoot /etc/apache2
ServerName 127.0.0.1
Listen 127.0.0.1:$PORT
LoadModule mpm_prefork_module /usr/lib/apache2/modules/mod_mpm_prefork.so
LoadModule authz_core_module /usr/lib/apache2/modules/mod_authz_core.so
LoadModule mime_module /usr/lib/apache2/modules/mod_mime.so
LoadModule dir_module /usr/lib/apache2/modules/mod_dir.so
LoadModule mono_module /usr/lib/apache2/modules/mod_mono.so
User www-data
Group www-data
PidFile $RUN/httpd.pid
ErrorLog $RUN/error.log
TypesConfig /etc/mime.types
DocumentRoot $PWD/web
<Directory $PWD/web>
  Require all granted
</Directory>
MonoServerPath dalraro /usr/bin/mod-mono-server4
MonoApplications dalraro "/:$PWD/web"
MonoSetEnv dalraro MONO_IOMAP=all
MonoUnixSocket dalraro $RUN/mod_mono
<Location />
  MonoSetServerAlias dalraro
  SetHandler mono
</Location>
DirectoryIndex Default.aspx
CONF
[ -f $RUN/httpd.pid ] && apache2 -f $RUN/httpd.conf -k stop && sleep 2 || true
apache2 -f $RUN/httpd.conf -k start
echo "http://127.0.0.1:$PORT/"
