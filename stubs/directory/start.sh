#!/bin/bash
# Stand-in for the domain's Active Directory: loads seed.ldif into a fresh OpenLDAP slapd on
# 127.0.0.1:389 and maps the name DC=litwareinc,DC=com to 127.0.0.1, which is how Mono's
# DirectoryEntry reads the serverless path LDAP://DC=litwareinc,DC=com. Needs root.
set -e
STUBS="$(cd "$(dirname "$0")" && pwd)"
RUN=/tmp/userrequests/directory
# Stops a slapd that this script started before, if its pid still names it.
pid=$(cat "$RUN/slapd.pid" 2>/dev/null) && grep -qs "$RUN" /proc/$pid/cmdline && kill $pid && sleep 1
rm -rf "$RUN" && mkdir -p "$RUN/data"
sed -e "s|@STUBS@|$STUBS|" -e "s|@RUN@|$RUN|" "$STUBS/slapd.conf" > "$RUN/slapd.conf"
slapadd -f "$RUN/slapd.conf" -l "$STUBS/seed.ldif"
slapd -f "$RUN/slapd.conf" -h ldap://127.0.0.1:389/
grep -q "DC=litwareinc,DC=com" /etc/hosts || echo "127.0.0.1 DC=litwareinc,DC=com" >> /etc/hosts
