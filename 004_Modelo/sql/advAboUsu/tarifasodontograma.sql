-- advAboUsu: the rate schedules of the tooth charts (number and description); id is the identity.
CREATE TABLE [dbo].[tarifasodontograma] (
    [id] int IDENTITY(1,1) NOT NULL,
    [numtarifa] int NULL,
    [sdescripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_tarifasodontograma] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
