#!/usr/bin/env python3
"""Stand-in for the outside hosts that the program names, reached as its http_proxy on 127.0.0.1:
the licence servers srv1.example to srv5.example (ckr0.php always refuses; ver.php compares the
version it is sent with the latest one held here), translate.google.cn (no translator: the text
comes back as its own translation) and the shops' *.taobao.com pages, built from stubs/goods.txt;
www.taobao.com is the site's own front page, not a shop.
Usage: python3 stubs/server.py [port]   (default 8631)"""
import os, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LATEST = 31
PER_PAGE = 3
HERE = os.path.dirname(os.path.abspath(__file__))


def goods():
    with open(os.path.join(HERE, "goods.txt"), encoding="utf-8") as f:
        return [line.rstrip("\n").split("\t") for line in f if line.strip()]


def shop_front(host):
    owner = host.split(".")[0]
    return (f'<html><body><div class="shop-owner"><a class="hCard fn" href="http://{host}/">{owner}</a></div>'
            f'<a href="http://{host}/?search=y">查看所有宝贝</a></body></html>')


def shop_page(host, page):
    items = goods()
    total = max(1, (len(items) + PER_PAGE - 1) // PER_PAGE)
    nxt = (f"<a href='http://{host}/?search=y&pageNum={page + 1}'>下一页</a>" if page < total
           else "<span>下一页</span>")
    lis = "".join(f'<li class="item"><a href="http://item.taobao.com/item.htm?id={gid}" title="{name}">{name}</a>'
                  f'<span class="price">{price}元</span></li>'
                  for gid, name, price in items[(page - 1) * PER_PAGE:page * PER_PAGE])
    return (f'<html><body><span class="page-info">{page}/{total}</span><div class="pager">{nxt}</div>'
            f'<ul class="shop-list">{lis}</ul><div class="pager">{nxt}</div></body></html>')


class Handler(BaseHTTPRequestHandler):
    def answer(self, body, status=200):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def route(self, body=""):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        query = urllib.parse.parse_qs(url.query)
        if host.endswith(".example") and url.path == "/soft/ckr0.php":
            return self.answer("0")
        if host.endswith(".example") and url.path == "/soft/ver.php":
            if int(query.get("ver", ["0"])[0]) >= LATEST:
                return self.answer("rno=1;")
            return self.answer(f"rno=2;ver={LATEST / 10};upd=http://{host}/soft/update.exe;")
        if host == "translate.google.cn" and url.path == "/translate_a/t":
            text = urllib.parse.unquote(body.split("q=", 1)[-1]).replace("\r", "\\r").replace("\n", "\\n")
            return self.answer(f'[["{text}","{text}","",""]],"en"]')
        if host == "www.taobao.com":
            return self.answer("<html><body>淘宝网</body></html>")
        if host.endswith(".taobao.com") and "search=y" in url.query and "pageNum" in query:
            return self.answer(shop_page(host, int(query["pageNum"][0])))
        if host.endswith(".taobao.com"):
            return self.answer(shop_front(host))
        self.answer("not found", 404)

    def do_GET(self):
        self.route()

    def do_POST(self):
        length = int(self.headers.get("Content-Length", "0"))
        self.route(self.rfile.read(length).decode("utf-8"))


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8631
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
