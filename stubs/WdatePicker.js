// Stand-in for the date-picker script that the date boxes call as WdatePicker({...}).
// No package registry serves that script, so this plain function does nothing:
// dates are typed by hand in the format shown beside each box (yyyy-MM-dd or yyyy-MM-dd HH:mm:ss).
function WdatePicker(options) {
}
