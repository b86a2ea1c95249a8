// Remote screen: polls /Remote/GetScreen and passes clicks and keys to /Remote/SendMouseKeyboard
// ({Code: hex mouse flag or FFFF/FFFE for key down/up, Msg}), one after another in event order.
let inputs = Promise.resolve();
function sendInput(code, msg) {
    inputs = inputs.then(() => fetch('/Remote/SendMouseKeyboard', {
        method: 'POST', headers: { 'Content-Type': 'application/json' },
        body: JSON.stringify({ Code: code, Msg: msg })
    })).catch(() => { });
    return inputs;
}

function startScreen(img, control) {
    async function refresh() {
        try {
            const reply = await (await fetch('/Remote/GetScreen')).json();
            if (reply.code == '200' && reply.msg) img.src = 'data:image/png;base64,' + reply.msg;
        } catch (e) { }
        setTimeout(refresh, 300);
    }
    refresh();
    if (!control) return;
    // Move with "x,y,shown width,shown height,screen width,screen height", then left down / left up.
    img.addEventListener('mousedown', e => {
        e.preventDefault();
        sendInput('1', [e.offsetX, e.offsetY, img.clientWidth, img.clientHeight, img.naturalWidth, img.naturalHeight].join(','));
        sendInput('2', '');
    });
    img.addEventListener('mouseup', () => sendInput('4', ''));
    document.addEventListener('keydown', e => { e.preventDefault(); sendInput('FFFF', String(e.keyCode)); });
    document.addEventListener('keyup', e => sendInput('FFFE', String(e.keyCode)));
}

// Wave export: asks the device to save the file (POST /ToExportFile), then downloads it from the site.
async function exportWave(form, status) {
    const fileName = form.fileName.value;
    const request = { ChannelID: +form.channel.value, Format: +form.format.value, FileName: fileName };
    const reply = await (await fetch('/ToExportFile', {
        method: 'POST', headers: { 'Content-Type': 'application/json' },
        body: JSON.stringify({ Code: fileName, Msg: JSON.stringify(request) })
    })).json();
    status.textContent = reply.code;
    if (reply.code == '200') {
        const link = document.createElement('a');
        link.href = '/' + encodeURIComponent(fileName);
        link.download = fileName;
        link.click();
    }
}
