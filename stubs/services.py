#!/usr/bin/env python3
"""Stand-in for the web services that Form1 calls by name (translation, romanization, speech).

An HTTP proxy on 127.0.0.1: run `python3 services.py PORT` (0 takes a free port; the port is printed),
then point the program at it with http_proxy=http://127.0.0.1:PORT. It hands on to Debian's packages:
apertium translates, `uconv -x Any-Latin` romanizes, espeak-ng speaks."""
import subprocess
import sys
import unicodedata
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

# The program's language codes for those of the installed apertium pairs that use three letters.
THREE_LETTERS = {"en": "eng", "es": "spa", "fr": "fra", "ru": "rus", "uk": "ukr"}


def run(command, text=None):
    result = subprocess.run(command, input=text, capture_output=True, check=True)
    return result.stdout


MODES = run(["apertium", "-l"]).decode().split()


def translate(text, source, target):
    pairs = [source + "-" + target, THREE_LETTERS.get(source, "") + "-" + THREE_LETTERS.get(target, "")]
    mode = next((pair for pair in pairs if pair in MODES), None)
    if mode is None:
        raise LookupError("no apertium mode for %s-%s" % (source, target))
    return run(["apertium", "-u", mode], text.encode()).decode().strip()


def latin(text):
    return all(unicodedata.name(c, "").startswith("LATIN") for c in text if c.isalpha())


class Services(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = {name: values[0] for name, values in parse_qs(url.query).items()}
        try:
            if url.path == "/ajax/services/language/translate":
                source, target = query["langpair"].split("|")
                translation = translate(query["q"], source, target).replace("'", "\\u0026#39;")
                self.answer('{"responseData": {"translatedText": "%s"}, "responseStatus": 200}' % translation)
            elif url.path == "/translate_a/t":
                translation = translate(query["text"], query["hl"], query["tl"])
                if latin(translation):
                    self.answer("{}")
                else:
                    self.answer('{"translit": "%s"}' % run(["uconv", "-x", "Any-Latin"], translation.encode()).decode().strip())
            elif url.path == "/translate_tts":
                self.answer(run(["espeak-ng", "-v", query["tl"], "--stdout", query["q"]]), "audio/wav")
            else:
                self.send_error(404)
        except (KeyError, ValueError, LookupError, subprocess.CalledProcessError) as error:
            self.send_error(400, str(error))

    def answer(self, body, content_type="application/json; charset=utf-8"):
        if isinstance(body, str):
            body = body.encode()
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Services)
    print(server.server_address[1], flush=True)
    server.serve_forever()
