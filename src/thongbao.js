// The message box that the admin pages' ThongBao and Warning show (both masters load it).
function thongbao(mess) {
    var d = document.getElementById('thongbao');
    d.innerHTML = mess;
    d.style.display = 'block';
}
function warning(mess) { thongbao(mess); }
