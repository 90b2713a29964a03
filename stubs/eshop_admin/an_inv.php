<?php
// Stand-in for the shop's web server (eshop_admin/an_inv.php), which can't be had here: a small
// working replacement that answers the Rental List and the Order List from the data in shop.php.
require __DIR__ . '/shop.php';

// An empty filter does not filter.
function matches($filter, $value)
{
    return (string) $filter === '' || (string) $filter === (string) $value;
}

$request = read_request();
$db = load_data();
$action = (string) $request->action;

if ($action === 'searchRentalInvoice' || $action === 'searchReservationInvoice') {
    $rental = $action === 'searchRentalInvoice';
    $keys = array_merge(
        ['orders_id', 'orders_status_name', 'customers_fullname', 'customers_telephone', 'orders_products_id', 'products_name',
            'products_model', 'final_price', 'products_discount', 'products_quantity', 'date_purchased'],
        $rental ? ['products_return'] : ['products_arrival', 'products_take']
    );
    $barcodes = array_column($db['products'], 'barcode', 'model');
    // Text goes out as it is stored: the client escapes every "&" itself before parsing.
    echo "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<xmlResponse>\n<orders>\n";
    foreach ($db[$rental ? 'rental_orders' : 'reservation_orders'] as $order) {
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
} else {
    echo 'Unknown action';
}
