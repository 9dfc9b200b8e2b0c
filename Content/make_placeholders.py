#!/usr/bin/env python3
"""Writes the blank placeholder .xnb files that the game loads, one per asset name the code asks for.

The asset names are the ResourceStrings tokens (the id's digits) found in the Content.Load calls of
src/Fonts.cs, src/SoundAndSpriteLibraries.cs, src/SpriteRegistry.cs and src/PostProcessComponent.cs. Sprite sheets are
one flat colour, as wide as their frames side by side (a background, which is drawn stretched, is 4x4); fonts are box glyphs for printable ASCII with '?' as default;
sounds are 0.1 s of silence; effects are MonoGame's own SpriteEffect bytes.
Usage: python3 Content/make_placeholders.py path/to/MonoGame.Framework.dll
"""
import os
import re
import struct
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
SRC = os.path.join(HERE, '..', 'src')
NS = 'Microsoft.Xna.Framework.Content.'


def varint(n):
    out = b''
    while n >= 0x80:
        out += bytes([(n & 0x7F) | 0x80])
        n >>= 7
    return out + bytes([n])


def xnb(readers, body):
    head = varint(len(readers))
    for name in readers:
        raw = name.encode('utf-8')
        head += varint(len(raw)) + raw + struct.pack('<i', 0)
    payload = head + varint(0) + varint(1) + body
    return b'XNBd' + bytes([5, 0]) + struct.pack('<I', 10 + len(payload)) + payload


def flat_texture(width, height, rgba):
    data = bytes(rgba) * (width * height)
    return struct.pack('<iIII', 0, width, height, 1) + struct.pack('<I', len(data)) + data


def font():
    chars = [chr(c) for c in range(32, 127)]
    w, h = 6, 10
    rows = bytearray()
    for y in range(h):
        for x in range(w * len(chars)):
            edge = x % w in (0, w - 2) or y in (0, h - 1)
            inside = x % w < w - 1 and chars[x // w] != ' '
            rows += bytes([255, 255, 255, 255]) if edge and inside else bytes(4)
    tex = struct.pack('<iIII', 0, w * len(chars), h, 1) + struct.pack('<I', len(rows)) + bytes(rows)
    rect_list = NS + 'ListReader`1[[Microsoft.Xna.Framework.Rectangle, MonoGame.Framework]]'
    char_list = NS + 'ListReader`1[[System.Char]]'
    vec_list = NS + 'ListReader`1[[Microsoft.Xna.Framework.Vector3, MonoGame.Framework]]'
    readers = [NS + 'SpriteFontReader', NS + 'Texture2DReader', rect_list, NS + 'RectangleReader',
               char_list, NS + 'CharReader', vec_list, NS + 'Vector3Reader']
    glyphs = b''.join(struct.pack('<4i', i * w, 0, w, h) for i in range(len(chars)))
    crops = b''.join(struct.pack('<4i', 0, 0, w, h) for _ in chars)
    kerning = b''.join(struct.pack('<3f', 0, w, 1) for _ in chars)
    body = (varint(2) + tex
            + varint(3) + struct.pack('<i', len(chars)) + glyphs
            + varint(3) + struct.pack('<i', len(chars)) + crops
            + varint(5) + struct.pack('<i', len(chars)) + ''.join(chars).encode('ascii')
            + struct.pack('<i', h + 2) + struct.pack('<f', 0)
            + varint(7) + struct.pack('<i', len(chars)) + kerning
            + b'\x01' + b'?')
    return xnb(readers, body)


def sound():
    rate, samples = 22050, 2205
    fmt = struct.pack('<HHIIHHH', 1, 1, rate, rate * 2, 2, 16, 0)
    data = bytes(samples * 2)
    body = struct.pack('<I', len(fmt)) + fmt + struct.pack('<I', len(data)) + data + struct.pack('<iii', 0, samples, 100)
    return xnb([NS + 'SoundEffectReader'], body)


def sprite_sheet(width, height, colour):
    body = varint(2) + flat_texture(width, height, colour)
    return xnb(['SpriteSheetRuntime.SpriteSheetReader, SpriteSheetRuntime', NS + 'Texture2DReader'], body)


def sprite_effect(dll):
    data = open(dll, 'rb').read()
    blobs = []
    for m in re.finditer(b'MGFX', data):
        size = struct.unpack('<I', data[m.start() - 4:m.start()])[0]
        blob = data[m.start():m.start() + size]
        if 0 < size < 1 << 20 and b'MatrixTransform' in blob:
            blobs.append(blob)
    blob = min(blobs, key=len)
    return xnb([NS + 'EffectReader'], struct.pack('<I', len(blob)) + blob)


def read(name):
    with open(os.path.join(SRC, name), encoding='utf-8-sig') as f:
        return f.read()


def write(name, data):
    with open(os.path.join(HERE, name + '.xnb'), 'wb') as f:
        f.write(data)


def main():
    fonts = re.findall(r'Load<SpriteFont>\(ResourceStrings\.GetString\((\d+)\)\)', read('Fonts.cs'))
    libraries = read('SoundAndSpriteLibraries.cs')
    sheets = re.findall(r'new Microsoft\.Xna\.Framework\.Vector2\([^)]*\), GameState\.Window\.Content\.Load<SpriteSheetRuntime\.SpriteSheet>\(ResourceStrings\.GetString\((\d+)\)\), (\d+), (\d+), new Microsoft\.Xna\.Framework\.Vector4\([^)]*\), (\d+),', libraries)
    sounds = re.findall(r'Load<Microsoft\.Xna\.Framework\.Audio\.SoundEffect>\(ResourceStrings\.GetString\((\d+)\)\)', libraries)
    backgrounds = re.findall(r'new SpriteSpec\(\d+, ResourceStrings\.GetString\(\d+\), GameState\.Window\.Content\.Load<SpriteSheetRuntime\.SpriteSheet>\(ResourceStrings\.GetString\((\d+)\)\)', read('SpriteRegistry.cs'))
    effects = re.findall(r'Load<Effect>\(ResourceStrings\.GetString\((\d+)\)\)', read('PostProcessComponent.cs'))
    for name in fonts:
        write(name, font())
    for i, (name, width, height, frames) in enumerate(sheets):
        colour = [64 + (i * 53) % 192, 64 + (i * 97) % 192, 64 + (i * 29) % 192, 255]
        write(name, sprite_sheet(max(1, int(width) * int(frames)), max(1, int(height)), colour))
    for name in backgrounds:
        write(name, sprite_sheet(4, 4, [40, 40, 56, 255]))
    for name in sounds:
        write(name, sound())
    effect = sprite_effect(sys.argv[1])
    for name in effects:
        write(name, effect)
    print(len(fonts), 'fonts,', len(sheets) + len(backgrounds), 'sprite sheets,', len(sounds), 'sounds,', len(effects), 'effects')


if __name__ == '__main__':
    main()
