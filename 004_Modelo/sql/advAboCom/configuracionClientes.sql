-- advAboCom: the client side of each background service (serviceTypeName): user, plan, whether it starts with the program and its retries.
CREATE TABLE [dbo].[configuracionClientes] (
    [serviceTypeName] nvarchar(255) NOT NULL,
    [usuario] nvarchar(255) NULL,
    [plan] nvarchar(255) NULL,
    [initSvc] bit NULL,
    [retryCount] int NULL,
    [retryInterval] int NULL,
    CONSTRAINT [PK_configuracionClientes] PRIMARY KEY CLUSTERED ([serviceTypeName] ASC)
)
GO
