# The job's test, with and without the document key.
dotnet build src -v q || exit
failed=0
check() {
  python3 stubs/couchbase_server.py $2 & sleep 1
  output=$(echo x | timeout 60 script -qec 'dotnet src/bin/Debug/net10.0/ConsoleApp.dll http://127.0.0.1' /dev/null)
  kill $!; wait $!
  [[ $output == $1 ]] || { ((++failed)); echo "FAIL: $output"; }
}
check '*ResultGet:{*"a": 1*}*' 'key={"a":1}'
check '*ResultGet:<none>*' 'other=2'
echo "$((2 - failed)) passed, $failed failed"
((!failed))
