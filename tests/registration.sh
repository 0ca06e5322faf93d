#!/usr/bin/env bash
# Starts the page through stubs/start on a loopback port and posts registrations to it with curl.
set -u
cd "$(dirname "$0")/.."
port=${PORT:-18080}
url=http://127.0.0.1:$port/ProductRegistration.aspx
log=$(mktemp)
PORT=$port stubs/start > "$log" 2>&1 &
host_pid=$!
trap 'kill $host_pid 2>/dev/null; wait $host_pid; rm -f "$log"' EXIT
for i in $(seq 60); do
	case $(curl -s -o /dev/null -w '%{http_code}' "$url") in 000|502) sleep 1;; *) break;; esac
done

passed=0 failed=0
# check NAME PATTERN DATA: the body, status and content type that DATA gets must match PATTERN.
check()
{
	local got
	got=$(curl -s --max-time 60 --data-binary "$3" -w '|%{http_code}|%{content_type}' "$url")
	if [[ $got == $2 ]]; then
		echo "pass: $1"; passed=$((passed + 1))
	else
		echo "FAIL: $1: $(tail -c 300 <<< "$got")"; failed=$((failed + 1))
	fi
}

fields='<FirstName>Ann</FirstName><LastName>Lee</LastName><CompanyName>Acme</CompanyName><Address>1 Main St</Address><AptSuite>2</AptSuite><City>Springfield</City><State>IL</State><Zip>62701</Zip><Country>US</Country><PhoneAreaCode>217</PhoneAreaCode><Phone>5550100</Phone>'
full="<Registration>$fields<EMail>ann@example.com</EMail></Registration>"
encoded=$(sed 's/</\&lt;/g; s/>/\&gt;/g' <<< "$full")
check "full registration" 'Thank-you for registering!|200|text/plain' "$full"
check "entity-encoded registration" 'Thank-you for registering!|200|text/plain' "$encoded"
check "registration missing EMail" '!(*Thank-you for registering!*)|[45]??|*' "<Registration>$fields</Registration>"

echo "$passed passed, $failed failed"
[ $failed -eq 0 ] || { cat "$log"; exit 1; }
