# Stand-in for a Couchbase Server node on 127.0.0.1:11210 (memcached binary protocol): bucket default
# in memory, user datawriter/password. Documents come as arguments: key={"a":1} ...
import socketserver, struct, sys

documents = dict(argument.encode().split(b"=", 1) for argument in sys.argv[1:])
config = b'{"name":"default","nodeLocator":"vbucket","nodes":[{"hostname":"127.0.0.1:8091"}],"vBucketServerMap":{"serverList":["127.0.0.1:11210"],"vBucketMap":[[0]]}}'

class Node(socketserver.StreamRequestHandler):
    def handle(self):
        while len(header := self.rfile.read(24)) == 24:
            opcode, body_length, opaque = struct.unpack(">xB6xII8x", header)
            body = self.rfile.read(body_length)  # GET: key; SASL: PLAINuser\0user\0password
            status, extras, answer = 0, b"", {0x20: b"PLAIN", 0xb5: config}.get(opcode, b"")
            if opcode == 0x21 and body.split(b"\0")[1:] != [b"datawriter", b"password"]:
                status = 0x20
            elif opcode == 0x00 and body in documents:
                extras, answer = struct.pack(">I", 0x02000006), documents[body]
            elif opcode == 0x00:
                status = 0x01
            self.wfile.write(struct.pack(">BBHBxHII8x", 0x81, opcode, 0, len(extras), status,
                len(extras + answer), opaque) + extras + answer)

socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(("127.0.0.1", 11210), Node).serve_forever()
