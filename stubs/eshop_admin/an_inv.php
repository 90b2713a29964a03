<?php
// Stand-in for the shop's web server (eshop_admin/an_inv.php), which can't be had here: a small
// working replacement that answers the Rental List's and the Order List's searches and status
// changes from the data in shop.php.
require __DIR__ . '/shop.php';

// An empty filter does not filter.
function matches($filter, $value)
{
    return (string) $filter === '' || (string) $filter === (string) $value;
}

$request = read_request();
$db = load_data();
$action = (string) $request->action;
$rental = in_array($action, ['searchRentalInvoice', 'updateRentalStatus'], true);
$orders = $rental ? 'rental_orders' : 'reservation_orders';
$statuses = $rental ? ['products_return'] : ['products_arrival', 'products_take'];

if ($action === 'searchRentalInvoice' || $action === 'searchReservationInvoice') {
    $keys = array_merge(
        ['orders_id', 'orders_status_name', 'customers_fullname', 'customers_telephone', 'orders_products_id', 'products_name',
            'products_model', 'final_price', 'products_discount', 'products_quantity', 'date_purchased'],
        $statuses
    );
    $barcodes = array_column($db['products'], 'barcode', 'model');
    // Text goes out as it is stored: the client escapes every "&" itself before parsing.
    echo "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<xmlResponse>\n<orders>\n";
    foreach ($db[$orders] as $order) {
        foreach ($order['lines'] as $line) {
            if (matches($request->products_barcode, $barcodes[$line['products_model']] ?? '')
                && matches($request->products_model, $line['products_model'])
                && matches($request->orders_id, $order['orders_id'])
                && matches($request->customer_mobile, $order['customers_telephone'])) {
                $row = $line + $order;
                echo '<order>';
                foreach ($keys as $key) {
                    echo "<$key>" . ($row[$key] ?? '') . "</$key>";
                }
                echo "</order>\n";
            }
        }
    }
    echo "</orders>\n</xmlResponse>\n";
} elseif ($action === 'updateRentalStatus' || $action === 'updateReservationStatus') {
    // Sets the statuses of the line with that id; the client takes an empty reply for success.
    foreach ($db[$orders] as &$order) {
        foreach ($order['lines'] as &$line) {
            if ($line['orders_products_id'] === (string) $request->orders_products_id) {
                foreach ($statuses as $status) {
                    $line[$status] = (string) $request->$status;
                }
                save_data($db);
                exit;
            }
        }
    }
    echo 'No order line ' . $request->orders_products_id;
} else {
    echo 'Unknown action';
}
