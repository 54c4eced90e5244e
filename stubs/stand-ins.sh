#!/bin/bash
# Stand-ins for Windows sign-in and for SQL Server, around one command:
#   stubs/stand-ins.sh <command> [arguments...]
# It makes a Kerberos realm in a temporary folder (Debian's MIT KDC on a localhost port, a user
# with a ticket, the SQL Server service principal), builds and starts the SQL Server stand-in
# (stubs/SqlServer) on localhost port 1433 with the sample database PAYROLL, runs the command with
# KRB5_CONFIG and KRB5CCNAME exported, then stops both and removes the folder.
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
dir=$(mktemp -d)
realm=PAYROLL.TEST
kdc_port=${KDC_PORT:-17088}
sql_port=1433
export KRB5_CONFIG=$dir/krb5.conf KRB5_KDC_PROFILE=$dir/kdc.conf KRB5CCNAME=FILE:$dir/ccache
cat > "$KRB5_CONFIG" <<END
[libdefaults]
 default_realm = $realm
 dns_lookup_kdc = false
 dns_lookup_realm = false
 rdns = false
[realms]
 $realm = {
  kdc = 127.0.0.1:$kdc_port
 }
[domain_realm]
 localhost = $realm
END
cat > "$KRB5_KDC_PROFILE" <<END
[kdcdefaults]
 kdc_ports = $kdc_port
 kdc_tcp_ports = $kdc_port
[realms]
 $realm = {
  database_name = $dir/principal
  key_stash_file = $dir/stash
  acl_file = $dir/kadm5.acl
 }
END
kdb5_util create -s -r $realm -P "$(head -c 12 /dev/urandom | base64)" > "$dir/kdc.log" 2>&1
# SqlClient asks for a ticket for MSSQLSvc/<host>:<port>, which GSSAPI names without the port.
for principal in "MSSQLSvc/localhost" payroll; do
    kadmin.local -q "addprinc -randkey $principal" >> "$dir/kdc.log" 2>&1
done
kadmin.local -q "ktadd -k $dir/user.keytab payroll" >> "$dir/kdc.log" 2>&1
krb5kdc -n >> "$dir/kdc.log" 2>&1 &
kdc=$!
mcs -nologo -out:"$dir/SqlServer.exe" -r:Mono.Data.Sqlite -r:System.Data "$stubs/SqlServer/SqlServer.cs"
mono "$dir/SqlServer.exe" $sql_port "$stubs/SqlServer/PAYROLL.sql" &
sql=$!
trap 'kill $kdc $sql 2>/dev/null; rm -rf "$dir"' EXIT
for i in $(seq 50); do
    kinit -k -t "$dir/user.keytab" payroll 2>/dev/null && (: > /dev/tcp/127.0.0.1/$sql_port) 2>/dev/null && break
    sleep 0.2
done
set +e
"$@"
