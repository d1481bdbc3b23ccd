// stand-in shader
