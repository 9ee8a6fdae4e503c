#!/usr/bin/env python3
# Stand-in for the game's two servers, the ad-config server and the review-mail endpoint, reached as
# an HTTP proxy (http_proxy=http://127.0.0.1:PORT) so the game's URLs stay as they are. A GET whose
# path ends in .json gets android.json beside this file; any other GET gets 200 with no body. The log
# line of each request shows what came in. Usage: server.py PORT
import http.server, os, sys

CONFIG = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'android.json')

class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        body = open(CONFIG, 'rb').read() if self.path.endswith('.json') else b''
        self.send_response(200)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

http.server.HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
