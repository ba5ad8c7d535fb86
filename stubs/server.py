#!/usr/bin/env python3
"""Stand-in for the lobby's web server (the real one is not to be had here).

Serves on 127.0.0.1 (port 8760, or the first argument) the lobby config, the game list, the game
icons and the login ad (blank PNGs), the login answer, the self-update installer and each game's
package (a zip of the stand-in game built from stubs/game.cs and its ver.xml), and a plain page
for every other address the lobby opens (register, forgotten password, ad, lobby links).
"""
import hashlib, http.server, io, os, struct, subprocess, sys, tempfile, urllib.parse, zipfile, zlib

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8760
BASE = 'http://127.0.0.1:%d/' % PORT
KEY = 'Raldavan_Hall'                      # Config.key, the salt shared with the lobby
HALL_MIN, HALL_MAX, GAMECONFIG_VER = 1, 2, 20
ACCOUNTS = {                               # account: (password, nick, coin1)
    'player1': ('123456', '玩家一', 5000),
    'player2': ('abcdef', '玩家二', 80),
}
GAMES = [                                  # gid, name, folder, version, hot, category, has a rule page
    (1, '斗地主', 'ddz', 3, 5, 1, True),
    (2, '中国象棋', 'xq', 2, 3, 1, False),
    (3, '连连看', 'llk', 1, 4, 2, True),
]
CATEGORIES = [(1, '棋牌游戏', 2), (2, '休闲游戏', 1)]   # t, name, order


def md5(text):
    return hashlib.md5(text.encode('utf-8')).hexdigest()


def png(width, height, rgb):
    rows = b''.join(b'\0' + bytes(rgb) * width for _ in range(height))
    chunk = lambda t, d: struct.pack('>I', len(d)) + t + d + struct.pack('>I', zlib.crc32(t + d))
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', width, height, 8, 2, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(rows)) + chunk(b'IEND', b''))


def build_game():
    out = tempfile.mkdtemp(prefix='lobby-stub-')
    exe = os.path.join(out, 'game.exe')
    subprocess.run(['mcs', '-out:' + exe, os.path.join(os.path.dirname(os.path.abspath(__file__)), 'game.cs')], check=True)
    with open(exe, 'rb') as f:
        return f.read()


def files():
    game = build_game()
    served = {'/setup.exe': game, '/ad/ad1.png': png(370, 130, (200, 120, 40))}
    for gid, name, folder, ver, hot, t, rule in GAMES:
        buf = io.BytesIO()
        with zipfile.ZipFile(buf, 'w') as z:
            z.writestr('game.exe', game)
            z.writestr('ver.xml', '<root><ver v="%d"/></root>' % ver)
        served['/games/%s.zip' % folder] = buf.getvalue()
        served['/pic/%s.png' % folder] = png(125, 70, (40 * gid, 150, 90))
    games = ''.join('<g gid="%d" gname="%s" str="%s，推荐指数%d" down="%sgames/%s.zip" luach="game.exe" lpath="%s" '
                    'pic="%spic/%s.png" minv="%d" maxv="%d" gameinfo="%spage/game%d" start="1" hot="%d"%s/>'
                    % (gid, name, name, hot, BASE, folder, folder, BASE, folder, ver, ver, BASE, gid, hot,
                       ' rule="%spage/rule%d"' % (BASE, gid) if rule else '') for gid, name, folder, ver, hot, t, rule in GAMES)
    types = ''.join('<t t="%d" name="%s" order="%d">%s</t>' % (t, tname, order, ''.join(
        '<g gameid="%d" serial="%d"/>' % (g[0], 10 - g[0]) for g in GAMES if g[5] == t)) for t, tname, order in CATEGORIES)
    served['/gamelist.xml'] = ('<root time="%d"><gsum>%s</gsum><gtype>%s</gtype></root>' % (GAMECONFIG_VER, games, types)).encode()
    links = ''.join('<%s url="%spage/%s"/>' % (n, BASE, n) for n in ('inputURL', 'prizeURL', 'noticeURL', 'mainURL', 'headURL', 'matcgURL'))
    served['/hall.xml'] = ('<root><hall min="%d" max="%d"><u u="%ssetup.exe"/></hall><ad src="%sad/ad1.png" url="%spage/ad"/>'
                           '<gameconfig ver="%d"><u u="%sgamelist.xml"/></gameconfig><Url>%s</Url></root>'
                           % (HALL_MIN, HALL_MAX, BASE, BASE, BASE, GAMECONFIG_VER, BASE, links)).encode()
    return served


def login(q):
    get = lambda k: q.get(k, [''])[0]
    uname, pwd = get('uname'), get('pwd')
    if get('ckey') != md5((uname + get('sp') + pwd + get('mach') + get('screen') + KEY).strip()):
        return '<root cmd="login" msg="2"/>'
    account = ACCOUNTS.get(uname)
    if account is None or pwd != md5(account[0] + KEY):
        return '<root cmd="login" msg="0"><user state="0"/></root>'
    uid = sorted(ACCOUNTS).index(uname) + 1
    return ('<root cmd="login" msg="0"><user state="1" token="%d" nick="%s" id="%d" grade="1" sex="0" head="1" tel="" '
            'coin1="%d" money="0" coin2="0" credit="0" dhk="0" dsk="0" jfen="0"/></root>' % (1000 + uid, account[1], uid, account[2]))


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        if url.path == '/login':
            body, kind = login(urllib.parse.parse_qs(url.query)).encode(), 'text/xml; charset=utf-8'
        elif url.path in SERVED:
            body, kind = SERVED[url.path], 'application/octet-stream'
        elif url.path in ('/regist', '/findpwd') or url.path.startswith('/page/'):
            body, kind = ('<html><body>%s</body></html>' % self.path).encode(), 'text/html; charset=utf-8'
        else:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


SERVED = files()
if __name__ == '__main__':
    print('lobby stand-in on ' + BASE, flush=True)
    http.server.ThreadingHTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
